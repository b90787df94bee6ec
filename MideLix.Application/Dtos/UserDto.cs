/*
 * Carries a user's profile: identity and contact fields, the role as a name string, confirmation
 * and deletion flags, and plan state through ActivePlan, AvailableCertificates, UserPlans and
 * Plan. UserDto has no password member; passwords travel in the separate UserPassword record.
 */
namespace MideLix.Application.Dtos
{
    /// <summary>
    /// Positional record whose lowercase parameter becomes a public init-only property named
    /// password.
    /// </summary>
    public record UserPassword(string password);
    public class UserDto
    { 
        public Guid Id { get; set; }

        public string UserName { get; set; }

        public string Correo { get; set; }

        public string Nombre { get; set; }

        public string Apellido { get; set; }

        public string Role { get; set; }

        public string PhoneNumber { get; set; }

        public string Company { get; set; }

        public bool IsConfirmed { get; set; }

        /// <summary>
        /// IdPendingPayment is nullable, so a user without a pending payment has null here.
        /// </summary>
        public int? IdPendingPayment { get; set; }

        public bool Deleted { get; set; }

        public int? AvailableCertificates { get; set; }

        public int? ActivePlan { get; set; }

        public int ViewType { get; set; }
        /// <summary>
        /// LockDateTime is a DateTimeOffset and keeps its UTC offset, while RegisterDate is a
        /// DateTime without one.
        /// </summary>
        public DateTimeOffset? LockDateTime { get; set; }
        public DateTime? RegisterDate { get; set; }

        public UserPlansDto UserPlans { get; set; }

        public PlanDto Plan { get; set; }
    }
}
