/*
 * Records a plan period for a User from StartDate to EndDate, with optional certificate and month
 * allowances. PaymentId is a bare key with no navigation property.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class UserPlans : AuditableEntity
{
    public Guid UserId { get; set; }
    public User User { get; set; }
    public int? AvailableCertificates { get; set; }
    public int PaymentId { get; set; }
    public int? MonthsAvailable { get; set; }

    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}
