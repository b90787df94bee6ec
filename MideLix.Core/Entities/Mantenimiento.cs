/*
 * Pairs a maintenance Condicion label with a short Valor. Request selects one through
 * IdMantenimiento.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class Mantenimiento : AuditableEntity
{
    public string Condicion { get; set; }
    public short Valor { get; set; }

    public virtual ICollection<Request>? Request { get; set; }
}
