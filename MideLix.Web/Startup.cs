/*
 * Configures authentication, MVC, settings and the request pipeline. Users hold a cookie session
 * and are challenged through OpenID Connect. After each OpenID Connect sign-in, a token from
 * ITokenService is attached to the user as an extra "access_token" claim. The pipeline applies
 * forwarded headers, HTTPS redirection, static files and the cookie policy before routing, then
 * authentication, authorization and session, and it maps one default controller route.
 */
using MideLix.Web.Infrastructure;
using MideLix.Application;
using MideLix.Core.Common;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using Microsoft.AspNetCore.Routing;
using MideLix.Core.Extensions;
using Microsoft.AspNetCore.HttpsPolicy;
using MideLix.Application.Services;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.AspNetCore.Authentication;
using MideLix.Application.Interfaces.Services;
using MideLix.Application.Interfaces.Repositories;

namespace MideLix.Web
{
    public class Startup
    {
        public IWebHostEnvironment HostingEnvironment;
        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            IdentityServerSettings identityServerSettings = Configuration.GetSection("IdentityServerSettings").Get<IdentityServerSettings>();

            // Cookies hold the session while challenges go to OpenID Connect, so an
            // unauthenticated request to an [Authorize] action is sent to the provider rather than
            // to LoginPath.
            services.AddAuthentication(options =>
            {
                options.DefaultScheme = CookieAuthenticationDefaults.AuthenticationScheme;
                options.DefaultSignInScheme = CookieAuthenticationDefaults.AuthenticationScheme;
                options.DefaultChallengeScheme = OpenIdConnectDefaults.AuthenticationScheme;
            })
           .AddCookie(options =>
           {
               // Denied requests go to HomeController.AccessDenied, which passes them on to the
               // registry's page.
               options.AccessDeniedPath = "/Home/AccessDenied";

               options.LoginPath = "/Registry/AccessValidation";
               options.LogoutPath = "/Home/Logout";
           })
           .AddOpenIdConnect(options =>
           {
               options.Authority = identityServerSettings.DiscoveryUrl;
               options.RequireHttpsMetadata = identityServerSettings.UseHttps;
               options.ClientId = identityServerSettings.ClientName;
               options.ClientSecret = identityServerSettings.ClientPassword;
               // Runs after the provider's ticket is validated and before the cookie is written,
               // so the added identity is saved in the session. An empty token adds nothing.
               options.Events.OnTicketReceived = async context =>
               {
                   var serviceProvider = context.HttpContext.RequestServices;

                   ITokenService httpClient = serviceProvider.GetService<ITokenService>();
                   var accessToken = await httpClient.GetToken();
                   if (!string.IsNullOrEmpty(accessToken))
                   {
                       context.Principal.AddIdentity(new System.Security.Claims.ClaimsIdentity(new[] { new System.Security.Claims.Claim("access_token", accessToken) }));
                   }
               };
           });

            services.AddHttpsRedirection(options =>
            {
                // Redirects to HTTPS are sent to port 2233.
                options.HttpsPort = 2233;
            });

            // For Development just put to debug and MideLix.json
            string logMode = Configuration.GetValue<string>(StringConstant.EnvironmentLogContent);
            if (!string.IsNullOrEmpty(logMode))
            {
                // When the configured value is non-empty it replaces the environment name, which
                // changes what IsDevelopment reports for this environment object.
                HostingEnvironment.EnvironmentName = logMode;
            }

            services.AddApplicationServices(Configuration);
            services.AddHttpContextAccessor();
            services.AddControllersWithViews();

            services.AddMvc().AddSessionStateTempDataProvider().SetCompatibilityVersion(Microsoft.AspNetCore.Mvc.CompatibilityVersion.Version_3_0);

            // Bound once here, so settings read through ISettings keep their startup values.
            Settings settings = Configuration.GetSection("Settings").Get<Settings>();
            services.AddSingleton<ISettings>(settings);
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            // Enable exception and error page redirection
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
            }

            // The forwarded scheme is applied first, so the redirection sees the client's scheme.
            app.UseForwardedHeaders(new ForwardedHeadersOptions
            {
                ForwardedHeaders = ForwardedHeaders.XForwardedFor | ForwardedHeaders.XForwardedProto
            });

            app.UseHttpsRedirection();

            // Define the content path for static contents, it is prepared for the
            // integration of the apps in the corporative website as content in servers
            app.UseStaticFiles(new StaticFileOptions
            {
                RequestPath = new PathString("")
            });

            // Setting SameSite None as the minimum lets cookies that must survive the provider's
            // cross-site return keep that setting.
            app.UseCookiePolicy(new CookiePolicyOptions { MinimumSameSitePolicy = SameSiteMode.None });

            // Routing comes before authentication and authorization so both can see the chosen
            // endpoint and its [Authorize] metadata.
            app.UseRouting();

            // Enable authentication, redirection to login and access denied
            app.UseAuthentication();
            app.UseAuthorization();

            app.UseSession();

            app.UseEndpoints(endpoints =>
            {
                // A request with no path goes to Registry/AccessValidation.
                endpoints.MapControllerRoute(
                    name: "areas",
                    pattern: "{controller=Registry}/{action=AccessValidation}/{id?}"
                  );
            });
        }
    }
}
