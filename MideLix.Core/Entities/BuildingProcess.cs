/*
 * Stores a named process status with two required decimal progress figures, one general and one
 * commercial.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class BuildingProcess : AuditableEntity
{
    public string ProcessStatus { get; set; }
    public decimal Progress { get; set; }
    public decimal CommercialProgress { get; set; }
}
