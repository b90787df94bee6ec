/*
 * Pairs a Condicion label with a short Valor, an integer unlike the decimal Factor tables,
 * selected per Request through IdInstalacionEspecial.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class InstalacionEspecial : AuditableEntity
{
    public string Condicion { get; set; }
    public short Valor { get; set; }

    public virtual ICollection<Request>? Request { get; set; }
}
