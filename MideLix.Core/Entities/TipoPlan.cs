/*
 * Names a plan type with a ShowEdit flag and lists the Plan rows that refer to it.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class TipoPlan : AuditableEntity
{
    public string Description { get; set; }
    public bool ShowEdit { get; set; }

    public List<Plan> Plans { get; set; }
}
