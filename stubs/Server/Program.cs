// Stand-in for the farm server: starts it on 127.0.0.1, prints its base URL and runs until Ctrl+C or stdin closes.
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Server.Stub
{
    /// <summary>
    /// Settings of the stand-in: environment variables first, then command-line options
    /// (--port, --email, --password, --organization, --token-lifetime, --client-min, --client-current).
    /// </summary>
    public class Settings
    {
        public int Port = 5080;
        public string Email = "farmer@example.test";
        public string Password = "farmer";
        public string Organization = "Farm Organisation";
        public int TokenLifetime = 86400;
        public int ClientMin = 0;
        public int ClientCurrent = 0;

        public static Settings Read(string[] args)
        {
            var settings = new Settings();
            foreach (string name in new[] { "port", "email", "password", "organization", "token-lifetime", "client-min", "client-current" })
            {
                string value = Environment.GetEnvironmentVariable("STUB_SERVER_" + name.Replace('-', '_').ToUpperInvariant());
                int index = Array.IndexOf(args, "--" + name);
                if (index >= 0 && index + 1 < args.Length)
                {
                    value = args[index + 1];
                }
                if (value != null)
                {
                    settings.Set(name, value);
                }
            }
            return settings;
        }

        private void Set(string name, string value)
        {
            switch (name)
            {
                case "port": Port = int.Parse(value); break;
                case "email": Email = value; break;
                case "password": Password = value; break;
                case "organization": Organization = value; break;
                case "token-lifetime": TokenLifetime = int.Parse(value); break;
                case "client-min": ClientMin = int.Parse(value); break;
                case "client-current": ClientCurrent = int.Parse(value); break;
            }
        }
    }

    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            Settings settings = Settings.Read(args);

            // No args are handed to the host, so nothing but the settings above can move the address.
            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = new string[0] });
            builder.Logging.ClearProviders();
            builder.WebHost.UseKestrel(options => options.Listen(IPAddress.Loopback, settings.Port));

            WebApplication app = builder.Build();
            var api = new Api(settings);
            app.Run(api.Handle);
            await app.StartAsync();

            // One line on stdout with the bound base URL, so a test started with port 0 can read it.
            string address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Console.WriteLine(address.TrimEnd('/') + "/");

            // Closing stdin stops the server, like Ctrl+C.
            _ = Task.Run(() =>
            {
                while (Console.In.ReadLine() != null)
                {
                }
                app.Lifetime.StopApplication();
            });

            await app.WaitForShutdownAsync();
            return 0;
        }
    }
}
