/*
 * Registers the API's services and then builds its request pipeline, so AddServices has to run
 * before AddConfigurations. AddServices binds the Settings section once to read the CORS, PayPal
 * and JWT values, and also registers that section as options. It then wires the MySQL context,
 * Identity, the repositories, Mediator with its validation pre-processor, and three scheduled
 * jobs. AddConfigurations creates and seeds the database on first start and sets the middleware
 * order.
 */
using FluentValidation;
using Mediator;
using MideLix.Api.Infrastructure;
using MideLix.Application.HostedServices;
using MideLix.Application.Interfaces;
using MideLix.Application.Interfaces.HostedServices;
using MideLix.Application.Interfaces.Services;
using MideLix.Application.Services;
using MideLix.Core.Entities;
using MideLix.Core.Helpers;
using MideLix.Core.Repositories;
using MideLix.Infrastructure.Helpers;
using MideLix.Infrastructure.Persistence;
using MideLix.Infrastructure.Repositories;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using SendGrid;

namespace MideLix.Api
{
    /// <summary>
    /// What Startup registers and the request pipeline it builds.
    /// </summary>
    public static class ServiceExtensions
    {
        public static void AddServices(this IServiceCollection services, IConfiguration configuration)
        {
            // Bound here because later registrations read it. Get returns null when the section is
            // absent, and the lambdas below that read settings would then throw when they run.
            var settings = configuration.GetSection("Settings").Get<Settings>();
            var connectionString = configuration.GetConnectionString("DefaultConnection");
            // AutoDetect connects to the server to read its version, so the database must be
            // reachable while services are registered.
            var serverVersion = ServerVersion.AutoDetect(connectionString);

            services.Configure<Settings>(configuration.GetSection("Settings"));
            services.AddDbContext<ApplicationDbContext>(options => options.UseMySql(connectionString, serverVersion));
            // Hands out the same scoped context instance, so the repositories and the Identity
            // stores share one change tracker per request.
            services.AddScoped<IApplicationDbContext>(provider => provider.GetRequiredService<ApplicationDbContext>());
            services.AddIdentityCore<User>()
                .AddRoles<Role>()
                .AddEntityFrameworkStores<ApplicationDbContext>()
                .AddDefaultTokenProviders();

            services.AddScoped<ICatalogRepository, CatalogRepository>();
            services.AddScoped<ICodeRepository, CodeRepository>();
            services.AddScoped<ILocationRepository, LocationRepository>();
            services.AddScoped<IPaymentRepository, PaymentRepository>();
            services.AddScoped<IRequestRepository, RequestRepository>();
            services.AddScoped<IRoleRepository, RoleRepository>();
            services.AddScoped<IUserRepository, UserRepository>();
            // A factory, so the PayPal client id, secret and site URL from Settings are set on
            // each scoped instance.
            services.AddScoped<IPaypalRepository>(provider => new PaypalRepository(provider.GetRequiredService<ILogger<PaypalRepository>>())
            {
                ClientID = settings.PayPalClientId,
                ClientSecret = settings.PayPalSecret,
                SiteUrl = settings.SiteUrl
            });
            services.AddScoped<IRequestCalculationEngineService, RequestCalculationEngineService>();
            services.AddScoped<IFunctions, Functions>();
            services.AddScoped<IEmailHelper, EmailHelper>();
            services.AddSingleton<ISendGridClient>(new SendGridClient(new SendGridClientOptions
            {
                ApiKey = configuration["SendGrid:ApiKey"],
                Host = configuration["SendGrid:Host"]
            }));

            services.AddAutoMapper(typeof(ServiceExtensions));
            services.AddMediator(options => options.ServiceLifetime = ServiceLifetime.Scoped);
            services.AddValidatorsFromAssemblyContaining(typeof(ServiceExtensions));
            services.AddScoped(typeof(IPipelineBehavior<,>), typeof(ValidationBehaviour<,>));

            services.AddMemoryCache();
            services.AddHttpContextAccessor();
            services.AddCors(options => options.AddPolicy(settings.CorsPolicyName,
                policy => policy.WithOrigins(settings.AllowedCorsSites).AllowAnyHeader().AllowAnyMethod()));

            services.AddCronJob<UpdateCodeStatusJob>(configuration);
            services.AddCronJob<PendingPaymentsJob>(configuration);
            services.AddCronJob<ClearCacheMemoryJob>(configuration);

            services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(options =>
            {
                options.Authority = settings.AuthorityUrl;
                options.RequireHttpsMetadata = settings.IdentityRequireHttpsMetadata;
                // Any audience is accepted; the issuer and signature are still checked against the
                // authority's metadata.
                options.TokenValidationParameters.ValidateAudience = false;
            });
            services.AddControllers();
        }

        public static void AddConfigurations(this IApplicationBuilder app, IConfiguration configuration)
        {
            using (var scope = app.ApplicationServices.CreateScope())
            {
                var database = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database;
                // EnsureCreated is true only when it has just built the schema, so the seed script
                // runs once on an empty database and never on later starts.
                if (database.EnsureCreated())
                    database.ExecuteSqlRaw(MigrationUtility.ReadSql("Seed.sql"));
            }

            // Comes first in the pipeline so it wraps all later middleware. A ValidationException
            // becomes status 400 with a JSON array of the failure messages; other exceptions pass
            // on.
            app.Use(async (context, next) =>
            {
                try
                {
                    await next();
                }
                catch (ValidationException exception)
                {
                    context.Response.StatusCode = StatusCodes.Status400BadRequest;
                    await context.Response.WriteAsJsonAsync(exception.Errors.Select(error => error.ErrorMessage));
                }
            });
            // Routing comes before CORS, authentication and authorization so that they apply to
            // the matched endpoint. The policy name is read from the raw key and must match the
            // name registered in AddServices.
            app.UseRouting();
            app.UseCors(configuration["Settings:CorsPolicyName"]);
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseEndpoints(endpoints => endpoints.MapControllers());
        }

        private static void AddCronJob<T>(this IServiceCollection services, IConfiguration configuration) where T : BaseHostedService
        {
            // For example, PendingPaymentsJob reads Jobs:PendingPaymentsJob:CronExpression and
            // Jobs:PendingPaymentsJob:TimeZone.
            var job = configuration.GetSection($"Jobs:{typeof(T).Name}");
            // FindSystemTimeZoneById throws on a missing or unknown TimeZone, which stops
            // registration; zone ids differ between Windows and Linux hosts.
            services.AddSingleton<IScheduleConfig<T>>(new ScheduleConfig<T>
            {
                CronExpression = job["CronExpression"],
                TimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(job["TimeZone"])
            });
            services.AddHostedService<T>();
        }
    }
}
