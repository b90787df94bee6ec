/*
 * Joins a User to a Role using the Guid keys inherited from IdentityUserRole, adding timestamps
 * and references to both sides.
 */
using MideLix.Core.Common;
using Microsoft.AspNetCore.Identity;

namespace MideLix.Core.Entities;
public class UserRole : IdentityUserRole<Guid>, IUserInRole
{
    public virtual User User { get; set; }
    public virtual Role Role { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}
