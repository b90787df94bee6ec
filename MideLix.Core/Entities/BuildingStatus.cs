/*
 * Stores a named building status with a required Ponderation weight and an Additional decimal.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class BuildingStatus : AuditableEntity
{
    public string Status { get; set; }
    public decimal Ponderation { get; set; }

    public decimal Additional { get; set; }
}
