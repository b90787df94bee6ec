/*
 * Pairs a surface Condicion label with a decimal Valor fraction, chosen per Request through
 * IdFactorSuperficie.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class FactorSuperficie : AuditableEntity
{
    public string Condicion { get; set; }
    public decimal Valor { get; set; } // 0.05 = 5%
    public virtual ICollection<Request>? Request { get; set; }
}
