/*
 * Carries one payment record: ids of the user, plan and optional code next to the loaded User,
 * Plan and Code objects, SubTotal and Total as decimals, and pending state.
 */
namespace MideLix.Application.Dtos;
public class PaymentDto
{
    public int Id { get; set; }

    public Guid UserId { get; set; }

    public int? CodeId { get; set; }

    public string? OrderId { get; set; }

    public int PlanId { get; set; }

    public decimal SubTotal { get; set; }

    public decimal Total { get; set; }

    /// <summary>
    /// PagoPendiente pairs with FechaLimitePago, which is nullable and may be unset.
    /// </summary>
    public bool PagoPendiente { get; set; }

    public DateTime? FechaLimitePago { get; set; }

    public DateTime CreatedAt { get; set; }

    public UserDto User { get; set; }

    public PlanDto Plan { get; set; }

    public CodeDto Code { get; set; }
}
