using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

namespace SolraVel.Tests
{
    // Starts the DTTS stand-in once, on a free 127.0.0.1 port, and points TORLADOR_URL at it.
    public static class Dtts
    {
        private static readonly WebApplication app;

        static Dtts()
        {
            app = Stubs.Dtts.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            // Start must run before app.Urls is read, which gives the port chosen for 0 only once
            // the server is bound.
            app.Start();
            Environment.SetEnvironmentVariable("TORLADOR_URL", app.Urls.First() + "/ws/");
        }

        public static TORLADOR As(string gln)
        {
            return new TORLADOR { UserName = gln, Password = "secret" };
        }
    }
}
