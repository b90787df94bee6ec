/*
 * Clears the application's in-memory cache on the cron schedule set in its configuration, using
 * the timer loop of the base hosted service.
 */
using System.Threading;
using System.Threading.Tasks;
using MideLix.Application.Extensions;
using MideLix.Application.Interfaces.HostedServices;
using MideLix.Core.Helpers;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace MideLix.Application.HostedServices
{
    public class ClearCacheMemoryJob : BaseHostedService
    {
        private readonly ILogger<ClearCacheMemoryJob> logger;
        private readonly IMemoryCache memoryCache;

        public ClearCacheMemoryJob(IScheduleConfig<ClearCacheMemoryJob> config, ILogger<ClearCacheMemoryJob> logger, IServiceScopeFactory factory)
            : base(config.CronExpression, config.TimeZoneInfo)
        {
            this.logger = logger;
            // Resolved once here, so every run clears this same IMemoryCache instance.
            // The cache is a singleton, so it outlives the scope it is resolved from.
            using (var scope = factory.CreateScope())
                memoryCache = scope.ServiceProvider.GetRequiredService<IMemoryCache>();
        }
        /// <summary>
        /// Adds nothing to the base start; the timer chain begins in base.StartAsync.
        /// </summary>
        public override Task StartAsync(CancellationToken cancellationToken)
        {
            return base.StartAsync(cancellationToken);
        }

        /// <summary>
        /// Runs synchronously and returns a completed task, so the base handler reschedules as soon
        /// as the cache is emptied. When Clear throws because the cache type cannot be cleared, the
        /// base handler logs it.
        /// </summary>
        public override Task DoWork(CancellationToken cancellationToken)
        {
            memoryCache.Clear();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Logs, then cancels the schedule through the base class.
        /// </summary>
        public override Task StopAsync(CancellationToken cancellationToken)
        {
            logger.LogInformation($"{nameof(ClearCacheMemoryJob)} is stopping");

            return base.StopAsync(cancellationToken);
        }
    }
}
