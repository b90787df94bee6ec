/*
 * Extends the Identity role with Guid keys, adding creation and update timestamps and the UserRole
 * join rows for the role.
 */
using Microsoft.AspNetCore.Identity;

namespace MideLix.Core.Entities;

public class Role : IdentityRole<Guid>
{
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public virtual ICollection<UserRole> UserRoles { get; set; }
}
