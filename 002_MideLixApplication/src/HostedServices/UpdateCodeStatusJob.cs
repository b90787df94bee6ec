using MideLix.Application.Interfaces.HostedServices;
using MideLix.Core.Repositories;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.HostedServices
{
    /// <summary>
    /// On every cron occurrence, hands expired-code handling to the code repository.
    /// </summary>
    public class UpdateCodeStatusJob : BaseHostedService
    {
        private readonly ILogger<UpdateCodeStatusJob> logger;
        private readonly ICodeRepository codeRepository;
        public UpdateCodeStatusJob(IScheduleConfig<UpdateCodeStatusJob> config, ILogger<UpdateCodeStatusJob> logger, IServiceScopeFactory factory)
            : base(config.CronExpression, config.TimeZoneInfo)
        {
            this.logger = logger;
            // Resolved once, so every run uses the same repository instance.
            codeRepository = factory.CreateScope().ServiceProvider.GetRequiredService<ICodeRepository>();
        }

        public override Task StartAsync(CancellationToken cancellationToken)
        {
            logger.LogInformation($"{nameof(UpdateCodeStatusJob)} starts");
            return base.StartAsync(cancellationToken);
        }

        public override Task DoWork(CancellationToken cancellationToken)
        {
            logger.LogInformation($"{nameof(UpdateCodeStatusJob)} Check for expired codes");
            // Returns the repository task so the base scheduler awaits it before scheduling the
            // next run.
            return codeRepository.CheckForExpiredCodes();
        }

        public override Task StopAsync(CancellationToken cancellationToken)
        {
            logger.LogInformation($"{nameof(UpdateCodeStatusJob)} is stopping");

            return base.StopAsync(cancellationToken);
        }
    }
}
