/*
 * Represents a neighbourhood within a city, with a required ValorM2 and Categoria, optional name
 * and sector fields, and an optional link back to its Ciudades row.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class Colonias : AuditableEntity
{
    public int? CityId { get; set; }
    public string? Colonia { get; set; }
    public string? ColDatos { get; set; }
    public string? Sector { get; set; }
    public decimal ValorM2 { get; set; }
    public decimal Categoria { get; set; }
    
    // Nav properties
    public virtual Ciudades? Ciudades { get; set; }
}
