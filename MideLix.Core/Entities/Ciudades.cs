/*
 * Represents a city keyed to a country and region by nullable integers, with its Estados parent
 * and the Colonias under it. Latitude and longitude are strings and must be parsed before numeric
 * use.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class Ciudades : AuditableEntity
{
    public int? CountryID { get; set; }
    public int? RegionID { get; set; }
    public string? Ciudad { get; set; }
    public string? Latitude { get; set; }
    public string? Longitude { get; set; }
    public string? TimeZone { get; set; }
    public string? DmaId { get; set; }
    public string? Code { get; set; }
    public virtual Estados Estados { get; set; }
    public virtual ICollection<Colonias> Colonias { get; set; }
}
