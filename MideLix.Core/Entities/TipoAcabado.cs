/*
 * Pairs a finish label with a short Valor. Request selects one through IdTipoAcabado.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class TipoAcabado : AuditableEntity
{
    public string Acabado { get; set; }
    public short Valor { get; set; }
    public virtual ICollection<Request>? Request { get; set; }
}
