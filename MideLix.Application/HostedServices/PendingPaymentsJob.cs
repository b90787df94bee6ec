/*
 * Sends payment-deadline mail on each scheduled run and removes users whose deadline has arrived.
 * Each run loads every user, keeps those with at least one pending payment, and looks at the first
 * such payment. A deadline five days ahead gets the expiry notice; a deadline of today gets the
 * user deleted and the suspension notice. Both mails fill %%Nombre%% and %%Apellido%% from the
 * user, and the suspension mail also fills %%Company%%, in its subject as well as its body.
 */
using MideLix.Application.Interfaces.HostedServices;
using MideLix.Core.Helpers;
using MideLix.Core.Repositories;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.HostedServices
{
    public class PendingPaymentsJob : BaseHostedService
    {
        private readonly ILogger<PendingPaymentsJob> logger;
        private readonly IServiceScopeFactory _factory;
        public PendingPaymentsJob(IScheduleConfig<PendingPaymentsJob> config, ILogger<PendingPaymentsJob> logger, IServiceScopeFactory factory)
            : base(config.CronExpression, config.TimeZoneInfo)
        {
            this.logger = logger;
            // Each run resolves both dependencies from a scope of its own, disposed when the run ends.
            _factory = factory;
        }

        public override Task StartAsync(CancellationToken cancellationToken)
        {
            logger.LogInformation("Pending Payments Job starts");
            return base.StartAsync(cancellationToken);
        }

        public override async Task DoWork(CancellationToken cancellationToken)
        {
            logger.LogInformation("Pending PaymentsJob Check for expired codes");
            using var scope = _factory.CreateScope();
            var userRepository = scope.ServiceProvider.GetRequiredService<IUserRepository>();
            var emailHelper = scope.ServiceProvider.GetRequiredService<IEmailHelper>();
            var usuarios = await userRepository.GetUsers();
            // Dates are compared for exact equality, so only deadlines at midnight match. On a run
            // on the 10th, a deadline of the 15th at 00:00 gets the notice, one of the 10th gets
            // the suspension, and one of the 14th gets nothing.
            var hoy = DateTime.Today;
            var fechaProximaVencer = hoy.AddDays(5);
            var usuariosPendientePago = usuarios.Where(w => w.Payment.Any(i => i.PagoPendiente)).ToList();
            foreach (var usuario in usuariosPendientePago)
            {
                // Never null, because the filter above kept only users with a pending payment; any
                // later pending payments are ignored.
                var pendiente = usuario.Payment.FirstOrDefault(w => w.PagoPendiente == true);
                
                if (pendiente.FechaLimitePago == fechaProximaVencer)
                {
                    await emailHelper.SendMailAsync(emailHelper.ExpiredNotice.subject, "no-responder@valorindo.example", "Contacto Valorindo", new[] { usuario.Email },
                emailHelper.ExpiredNotice.body.Replace("%%Nombre%%", usuario.Name).Replace("%%Apellido%%", usuario.LastName));
                }
                if(pendiente.FechaLimitePago == DateTime.Today)
                {
                    // The user is deleted before the mail is sent. A failed send therefore leaves
                    // the user deleted, and its exception, thrown out of DoWork, stops the run for
                    // the remaining users.
                    await userRepository.DeleteUser(usuario.Id.ToString());
                    await emailHelper.SendMailAsync(emailHelper.SuspendedNotice.subject.Replace("%%Nombre%%", usuario.Name).Replace("%%Apellido%%", usuario.LastName).Replace("%%Company%%", usuario.Company), "no-responder@valorindo.example", "Contacto Valorindo", new[] { usuario.Email },
                emailHelper.SuspendedNotice.body.Replace("%%Nombre%%", usuario.Name).Replace("%%Apellido%%", usuario.LastName).Replace("%%Company%%", usuario.Company));
                }
            }
        }

        public override Task StopAsync(CancellationToken cancellationToken)
        {
            logger.LogInformation($"{nameof(PendingPaymentsJob)} is stopping");

            return base.StopAsync(cancellationToken);
        }
    }
}
