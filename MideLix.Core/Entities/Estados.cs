/*
 * Represents a state with nullable name and code fields, linked to its Paises country through the
 * nullable CountryId, and collecting its Ciudades.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class Estados : AuditableEntity
{
    public int? CountryId { get; set; }
    public string? Estado { get; set; }
    public string? Code { get; set; }
    public string? ADM1Code { get; set; }

    // Navigation property
    public virtual ICollection<Ciudades> Ciudades { get; set; }
    public virtual Paises Paises { get; set; }
}
