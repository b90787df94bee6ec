/*
 * Describes a purchasable plan: description, Price, consultation and plan type by id and text,
 * optional certificate and month allowances, and SpecialPrice and Deleted flags. Price is a double
 * while PaymentDto amounts are decimal, so moving a price into a payment needs an explicit
 * conversion.
 */
namespace MideLix.Application.Dtos;
public class PlanDto
{
    public int Id { get; set; }

    public string Description { get; set; }

    public double Price { get; set; }

    public int IdConsulta { get; set; }

    public string Consulta { get; set; }

    public int IdTipoPlan { get; set; }

    public string TipoPlan { get; set; }

    public int? AvailableCertificates { get; set; }

    public int? MonthsAvailable { get; set; }

    public bool SpecialPrice { get; set; }

    public bool Deleted { get; set; }
}
