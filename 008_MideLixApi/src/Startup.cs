using MideLix.Api.Infrastructure;
using MideLix.Application;
using MideLix.Core.Common;
using MideLix.Core.Entities;
using MideLix.Core.Interfaces.Identity;
using MideLix.Core.Interfaces.Provider.Quiubas;
using MideLix.Core.Interfaces.Service;
using MideLix.Infrastructure;
using MideLix.Infrastructure.Identity;
using MideLix.Infrastructure.Persistence;
using MideLix.Infrastructure.Persistence.UnitOfWork;
using MideLix.Infrastructure.Providers.Quiubas;
using MideLix.Infrastructure.Services;
using MideLix.Persistence;
using IdentityModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.OpenApi.Models;
using System.Text.Json;

namespace MideLix.Api
{
    public class Startup
    {
        #region Public Properties

        public IConfiguration Configuration { get; }

        #endregion Public Properties

        #region Public Methods

        public void ConfigureServices(IServiceCollection services) => services.AddServices(this.Configuration);

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env) => app.AddConfigurations(this.Configuration);

        #endregion Public Methods
    }
}
