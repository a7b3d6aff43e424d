using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using SolraVel;

namespace SolraVel.Tests
{
    // Starts the DTTS stand-in once, on a free 127.0.0.1 port, and points TORLADOR_URL at it.
    public static class Dtts
    {
        private static readonly WebApplication app = Start();

        private static WebApplication Start()
        {
            WebApplication web = Stubs.Dtts.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            web.Start();
            Environment.SetEnvironmentVariable("TORLADOR_URL", web.Urls.First() + "/ws/");
            return web;
        }

        public static TORLADOR As(string gln)
        {
            return app == null ? null : new TORLADOR { UserName = gln, Password = "secret" };
        }
    }
}
