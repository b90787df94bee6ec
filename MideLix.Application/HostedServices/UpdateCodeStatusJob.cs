/*
 * Marks expired codes on a cron schedule. Each run hands the work to the code repository's
 * CheckForExpiredCodes, and start and stop only add logging around the base scheduler.
 */
using MideLix.Application.Interfaces.HostedServices;
using MideLix.Core.Repositories;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.HostedServices
{
    public class UpdateCodeStatusJob : BaseHostedService
    {
        private readonly ILogger<UpdateCodeStatusJob> logger;
        private readonly IServiceScopeFactory factory;
        public UpdateCodeStatusJob(IScheduleConfig<UpdateCodeStatusJob> config, ILogger<UpdateCodeStatusJob> logger, IServiceScopeFactory factory)
            : base(config.CronExpression, config.TimeZoneInfo)
        {
            this.logger = logger;
            // Each run resolves the repository from a scope of its own, disposed when the run ends.
            this.factory = factory;
        }

        /// <summary>
        /// Logs only; base.StartAsync schedules the first run from the configured cron expression
        /// and time zone.
        /// </summary>
        public override Task StartAsync(CancellationToken cancellationToken)
        {
            logger.LogInformation($"{nameof(UpdateCodeStatusJob)} starts");
            return base.StartAsync(cancellationToken);
        }

        public override async Task DoWork(CancellationToken cancellationToken)
        {
            logger.LogInformation($"{nameof(UpdateCodeStatusJob)} Check for expired codes");
            // Awaited, so the base scheduler schedules the next run only after this one ends.
            using var scope = factory.CreateScope();
            // The repository decides what counts as expired; this job only triggers the check. An
            // exception here is caught and logged by the base handler, and the next run is still
            // scheduled.
            await scope.ServiceProvider.GetRequiredService<ICodeRepository>().CheckForExpiredCodes();
        }

        public override Task StopAsync(CancellationToken cancellationToken)
        {
            logger.LogInformation($"{nameof(UpdateCodeStatusJob)} is stopping");

            return base.StopAsync(cancellationToken);
        }
    }
}
