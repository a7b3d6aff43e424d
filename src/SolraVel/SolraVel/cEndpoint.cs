/*
 * Builds the binding and address for the service clients. The base address is read from
 * TORLADOR_URL on each access, with a built-in default when it is unset or empty.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SolraVel
{
    public static class cEndpoint
    {
        public static string BaseAddress
        {
            get
            {
                string url = Environment.GetEnvironmentVariable("TORLADOR_URL");
                return string.IsNullOrEmpty(url) ? "https://torlador.sfda.gov.sa/ws/" : url;
            }
        }

        public static Binding Binding()
        {
            // The https check is case-sensitive, so a scheme written in uppercase gets no
            // transport security.
            BasicHttpBinding binding = new BasicHttpBinding(BaseAddress.StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            return binding;
        }

        public static EndpointAddress Address(string service)
        {
            // The service name is appended twice with no leading slash, so the base must end in
            // '/'. A service S yields base + "S/S".
            return new EndpointAddress(BaseAddress + service + "/" + service);
        }
    }
}
