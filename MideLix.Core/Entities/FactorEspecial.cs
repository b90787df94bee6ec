/*
 * Pairs an Aislamiento label with a decimal Valor fraction, which a Request selects through
 * IdFactorEspecial.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class FactorEspecial : AuditableEntity
{
    public string Aislamiento { get; set; }
    public decimal Valor { get; set; } // 0.05 = 5%

    public virtual ICollection<Request>? Request { get; set; }
}
