/*
 * Describes a reason for consultation, which every Request references through its required
 * IdMotivoConsulta.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class MotivoConsulta : AuditableEntity
{
    public string Descripcion { get; set; }
    public virtual ICollection<Request>? Request { get; set; }
}
