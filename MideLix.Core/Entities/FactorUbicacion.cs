/*
 * Pairs an Ubicacion label with a decimal Valor fraction, chosen per Request through
 * IdFactorUbicacion.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class FactorUbicacion : AuditableEntity
{
    public string Ubicacion { get; set; }
    public decimal Valor { get; set; } // 0.05 = 5%
    public virtual ICollection<Request>? Request { get; set; }
}
