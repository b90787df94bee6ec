/*
 * Represents a country with nullable codes under several schemes (FIPS104, ISO2, ISO3, ISON),
 * descriptive text such as capital, nationality and currency, and the Estados that belong to it.
 * Population is stored as a string, so it must be parsed before any numeric comparison or sum.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;

public class Paises : AuditableEntity
{
    public string? Pais { get; set; }
    public string? FIPS104 { get; set; }
    public string? ISO2 { get; set; }
    public string? ISO3 { get; set; }
    public string? ISON { get; set; }
    public string? Internet { get; set; }
    public string? Capital { get; set; }
    public string? MapReference { get; set; }
    public string? NationalitySingular { get; set; }
    public string? NationalityPlural { get; set; }
    public string? Currency { get; set; }
    public string? CurrencyCode { get; set; }
    public string? Population { get; set; }
    public string? Title { get; set; }
    public string? Comment { get; set; }
    public string? CountryCode { get; set; }
    public virtual ICollection<Estados> Estados { get; set; }
}
