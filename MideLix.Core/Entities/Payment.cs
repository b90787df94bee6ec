/*
 * Records one payment by a User for a Plan, with SubTotal and Total and an optional Codes discount
 * through the nullable CodeId. It also holds an OrderId string and a pending flag with an optional
 * payment deadline.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class Payment : AuditableEntity
{
    public Guid UserId { get; set; }
    public int? CodeId { get; set; }
    public string OrderId { get; set; }
    public int PlanId { get; set; }
    public decimal SubTotal { get; set; }
    public decimal Total { get; set; }
    public bool PagoPendiente { get; set; }
    public DateTime? FechaLimitePago { get; set; }
    public User User { get; set; }
    public Plan Plan { get; set; }
    public Codes? Code { get; set; }
}
