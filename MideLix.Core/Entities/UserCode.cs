/*
 * Assigns a Codes discount code to a User and keeps a per-user ValidUses count separate from the
 * code's own ValidUses.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class UserCode : AuditableEntity
{
    public Guid UserId { get; set; }
    public User User { get; set; }
    public short ValidUses { get; set; }
    public int CodesId { get; set; }
    public Codes Codes { get; set; }
}
