/*
 * Defines an age bracket from EdadMinima to EdadMaxima with a Valor for it. Request rows point
 * here through IdEdadVivienda.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;
public class EdadVivienda : AuditableEntity
{
    public short EdadMinima { get; set; }
    public short EdadMaxima { get; set; }
    public short Valor { get; set; }
    public virtual ICollection<Request>? Request { get; set; }
}
