/*
 * Connects the host to the application's setup code. The constructor keeps the injected
 * configuration. ConfigureServices passes it to the AddServices extension to register services,
 * and Configure passes it to AddConfigurations on the application builder. The host calls
 * ConfigureServices before Configure, so every registration exists by the time the request
 * pipeline is built.
 */
using MideLix.Api.Infrastructure;
using MideLix.Application;
using MideLix.Core.Common;
using MideLix.Core.Entities;
using MideLix.Infrastructure;
using MideLix.Infrastructure.Persistence;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace MideLix.Api
{
    public class Startup
    {
        #region Public Constructors

        public Startup(IConfiguration configuration) => Configuration = configuration;

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Both setup methods read this same instance, the configuration the host injected.
        /// </summary>
        public IConfiguration Configuration { get; }

        #endregion Public Properties

        #region Public Methods

        public void ConfigureServices(IServiceCollection services) => services.AddServices(this.Configuration);

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env) => app.AddConfigurations(this.Configuration);

        #endregion Public Methods
    }
}
