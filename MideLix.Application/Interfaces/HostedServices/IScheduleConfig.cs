using System;

namespace MideLix.Application.Interfaces.HostedServices
{
    /// <summary>
    /// Schedule of the hosted job T.
    /// </summary>
    public interface IScheduleConfig<T>
    {
        string CronExpression { get; set; }
        TimeZoneInfo TimeZoneInfo { get; set; }
    }
}
