/*
 * Describes a consultation type. Its boolean Show flags name which values, such as minimum,
 * maximum, rent, cadastral and graphs, are to be shown, and it lists the Plan rows that reference
 * it through IdConsulta.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class TipoConsulta : AuditableEntity
{
    public string Description { get; set; }
    public bool ShowPropValue { get; set; }
    public bool ShowMinPropValue { get; set; }
    public bool ShowMaxPropValue { get; set; }
    public bool ShowRentValue { get; set; }
    public bool ShowCatValue { get; set; }
    public bool ShowEscValue { get; set; }
    public bool ShowGraphs { get; set; }
    public List<Plan> Plans { get; set; }
}
