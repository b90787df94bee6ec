/*
 * Defines a plan with a Price, a TipoPlan and TipoConsulta linked through IdTipoPlan and
 * IdConsulta, optional certificate and month allowances, and the users assigned to it. Price is a
 * double, while Payment amounts are decimal.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class Plan : AuditableEntity
{
    public string Description { get; set; }
    public double Price { get; set; }
    public int IdConsulta { get; set; }
    public int IdTipoPlan { get; set; }
    public bool SpecialPrice { get; set; }
    public int? AvailableCertificates { get; set; }
    public int? MonthsAvailable { get; set; }

    public TipoPlan TipoPlan { get; set; }
    public TipoConsulta TipoConsulta { get; set; }
    public List<User> Users { get; set; }
}
