/*
 * Names a topographic condition and collects the FactorTopografia rows that refer to it.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class CondicionTopografica : AuditableEntity
{
    public string Condicion { get; set; }
    public virtual ICollection<FactorTopografia> FactorTopografia { get; set; }
}
