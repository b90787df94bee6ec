/*
 * Defines a discount code with an active flag, an optional validity window and a ValidUses count.
 * UserCode rows assign the code to users.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class Codes : AuditableEntity
{
    public string Code { get; set; }
    public int Discount { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public bool Active { get; set; }
    public short ValidUses { get; set; }

    public List<UserCode> UserCode { get; set; }
    
}
