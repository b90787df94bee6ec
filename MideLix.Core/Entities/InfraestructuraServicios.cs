/*
 * Pairs a street type label, TipoCalle, with a decimal Valor fraction, which a Request selects
 * through IdInfraestructuraServicios.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;
public class InfraestructuraServicios : AuditableEntity
{
    public string TipoCalle { get; set; }
    public decimal Valor { get; set; } // 0.05 = 5%

    public virtual ICollection<Request>? Request { get; set; }
}
