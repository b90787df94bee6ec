/*
 * Starts the web host: Main builds the host from CreateHostBuilder and runs it until shutdown. The
 * default builder supplies configuration, logging and the web server, and UseStartup hands service
 * registration and pipeline setup to Startup.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace MideLix.Api
{
    public class Program
    {
        #region Public Methods

        public static void Main(string[] args) => CreateHostBuilder(args).Build().Run();

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                });

        #endregion Public Methods
    }
}
