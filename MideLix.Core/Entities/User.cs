/*
 * Extends the Identity user with Guid keys, adding name, gender, company, a Deleted flag and a
 * ViewType. It links a current Plan through the nullable PlanId, plus the user's requests, plan
 * periods, code assignments and payments.
 */
using Microsoft.AspNetCore.Identity;

namespace MideLix.Core.Entities;

public class User : IdentityUser<Guid>
{
    public virtual IEnumerable<UserRole>? UserRoles { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public string Name { get; set; }
    public string LastName { get; set; }
    public string Gender { get; set; }
    public string Company { get; set; }
    public bool Deleted { get; set; }
    public int? PlanId { get; set; }
    public int ViewType { get; set; }
    public ICollection<Request> Requests { get; set; }
    public Plan Plan { get; set; }
    public List<UserPlans> UserPlans { get; set; }
    public List<UserCode> UserCode { get; set; }
    public List<Payment> Payment { get; set; }
}
