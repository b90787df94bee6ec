/*
 * Builds and runs the web host with default configuration and Startup.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;


namespace MideLix.Web
{
    public class Program
    {
        public static void Main(string[] args)
        {
            IHost webBuilder = CreateHostBuilder(args).Build();
            webBuilder.Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            return Host.CreateDefaultBuilder(args)
                 .ConfigureWebHostDefaults(webBuilder =>
                 {
                     webBuilder.UseStartup<Startup>();
                 })
                 .ConfigureAppConfiguration(config =>
                 {
                     // The optional flag lets the app start without MideLix.json. Because it is
                     // added after the default sources, its keys override same-named keys from
                     // appsettings and environment variables.
                     config.AddJsonFile("MideLix.json", true);
                 });
        }
    }
}
