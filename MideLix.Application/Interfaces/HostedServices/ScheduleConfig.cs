/*
 * Holds the cron expression and time zone that hosted service type T runs on.
 */
using System;

namespace MideLix.Application.Interfaces.HostedServices
{
    public class ScheduleConfig<T> : IScheduleConfig<T>
    {
        public string CronExpression { get; set; }
        public TimeZoneInfo TimeZoneInfo { get; set; }
    }
}
