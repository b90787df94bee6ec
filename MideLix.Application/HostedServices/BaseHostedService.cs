using System;
using System.Timers;
using Cronos;
using Microsoft.Extensions.Hosting;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.HostedServices
{
    /// <summary>
    /// Runs DoWork on a cron schedule. Each run uses a new one-shot timer, and the next run is
    /// scheduled only after DoWork finishes.
    /// </summary>
    public abstract class BaseHostedService : IHostedService, IDisposable
    {
        private System.Timers.Timer _timer;
        private readonly CronExpression _expression;
        private readonly TimeZoneInfo _timeZoneInfo;
        private CancellationTokenSource _stopping;

        public abstract Task DoWork(CancellationToken cancellationToken);

        public BaseHostedService(string cronExpression, TimeZoneInfo timeZoneInfo)
        {
            // Parse throws on an invalid expression, so a bad schedule fails when the job is
            // constructed.
            _expression = CronExpression.Parse(cronExpression);
            _timeZoneInfo = timeZoneInfo;
        }

        protected virtual async Task ScheduleJob(CancellationToken cancellationToken)
        {
            // Returns null when no later occurrence exists, and then nothing is ever scheduled.
            var next = _expression.GetNextOccurrence(DateTimeOffset.Now, _timeZoneInfo);
            if (next.HasValue)
            {
                var delay = next.Value - DateTimeOffset.Now;
                if (delay.TotalMilliseconds <= 0)   // prevent non-positive values from being passed into Timer
                {
                    // Retries from a fresh "now", which yields a later occurrence.
                    await ScheduleJob(cancellationToken);
                    return;
                }
                // Example: next at 02:00:00 and now 01:59:30 gives an interval of 30000 ms. The
                // interval cannot exceed Int32.MaxValue ms, about 24.8 days, so a later occurrence
                // is reached in steps of at most that, with no work done in between.
                _timer = new System.Timers.Timer(Math.Min(delay.TotalMilliseconds, int.MaxValue));
                _timer.Elapsed += async (sender, args) =>
                {
                    _timer.Dispose();  // reset and dispose timer
                    _timer = null;

                    // Cancellation is checked before the work and again before rescheduling, so a
                    // stop during DoWork ends the chain. A failed run does not end it either: an
                    // exception left to this handler would end the process.
                    if (!cancellationToken.IsCancellationRequested && delay.TotalMilliseconds <= int.MaxValue)
                    {
                        try
                        {
                            await DoWork(cancellationToken);
                        }
                        catch (Exception exception)
                        {
                            Console.Error.WriteLine($"{GetType().Name} failed: {exception}");
                        }
                    }

                    if (!cancellationToken.IsCancellationRequested)
                    {
                        await ScheduleJob(cancellationToken);    // reschedule next
                    }
                };
                _timer.Start();
            }
            await Task.CompletedTask;
        }

        public virtual void Dispose()
        {
            _timer?.Dispose();
        }

        public virtual async Task StartAsync(CancellationToken cancellationToken)
        {
            _stopping = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            await ScheduleJob(_stopping.Token);
        }

        public virtual async Task StopAsync(CancellationToken cancellationToken)
        {
            // Stops a pending timer and cancels the runs' token, so a DoWork call already running
            // is not rescheduled; it is not awaited.
            _stopping?.Cancel();
            _timer?.Stop();
            await Task.CompletedTask;
        }
    }
}
