/*
 * Base class that adds an integer Id, created and updated timestamps with author strings, and a
 * Deleted flag.
 */
namespace MideLix.Core.Common;

public class AuditableEntity
{
    public int Id { get; set; }
    public DateTime CreatedAt { get; set; }
    public string CreatedBy { get; set; }
    public DateTime UpdatedAt { get; set; }
    public string UpdatedBy { get; set; }

    public bool Deleted { get; set; }
}
