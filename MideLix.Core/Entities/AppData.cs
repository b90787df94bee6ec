/*
 * Holds one flat record of property valuation data: location and cadastral identifiers, room
 * counts and age, surface quantities per construction type, and matching unit values and totals,
 * followed by a second set of ValorAct-prefixed values. Every property is nullable, so any column
 * may be missing from a record, and readers must handle null before doing arithmetic on it.
 */
using MideLix.Core.Common;

namespace MideLix.Core.Entities;

public class AppData : AuditableEntity
{
    public string? Sector { get; set; }
    public decimal? Categoria { get; set; }
    public string? Colonia { get; set; }
    public DateTime? Fecha { get; set; }
    /// <summary>
    /// Ano is a string, unlike the DateTime Fecha, so it is neither parsed nor range-checked here.
    /// </summary>
    public string? Ano { get; set; }
    public string? ClaveCatastral { get; set; }
    public string? Direccion { get; set; }
    /// <summary>
    /// A plain nullable key with no Ciudades navigation property, so the city has to be looked up
    /// separately.
    /// </summary>
    public int? CityId { get; set; }
    public decimal? NumBanos { get; set; }
    public int? NumRecamaras { get; set; }
    public int? NumEstacionamientos { get; set; }
    public int? Edad { get; set; }
    /// <summary>
    /// CantM-prefixed fields hold quantities per surface type. The Valor-prefixed fields from
    /// ValorCochera onward are separate columns, and nothing in this class derives one from the
    /// other.
    /// </summary>
    public decimal? CantMSupTerrenoM2 { get; set; }
    public decimal? CantMSupConstruccionM2 { get; set; }
    public decimal? CantMCochera { get; set; }
    public decimal? CantMPorche { get; set; }
    public decimal? CantMTerraza { get; set; }
    public decimal? CantMUtileria { get; set; }
    public decimal? CantMProcConst { get; set; }
    public decimal? CantMPasillo { get; set; }
    public decimal? CantMVolados { get; set; }
    public decimal? CantMTejabanes { get; set; }
    public decimal? CantMMallasombra { get; set; }
    public decimal? InstalacionesEspeciales { get; set; }
    public decimal? ValorCochera { get; set; }
    public decimal? ValorPorche { get; set; }
    public decimal? ValorTerraza { get; set; }
    public decimal? ValorUtileria { get; set; }
    public decimal? ValorPasillo { get; set; }
    public decimal? ValorVolados { get; set; }
    public decimal? ValorTejabanes { get; set; }
    public decimal? ValorMallasombra { get; set; }
    public decimal? ValorSupTerrenoM2 { get; set; }
    public decimal? VM2TCat { get; set; }
    public decimal? VM2CCat { get; set; }
    public decimal? PrecioMinTerreno { get; set; }
    public decimal? PrecioMaxTerreno { get; set; }
    public decimal? ValorVRNConst { get; set; }
    public decimal? ValorSupConstM2 { get; set; }
    public decimal? ValorConsCatastral { get; set; }
    public decimal? TotalFis { get; set; }
    public decimal? ValorM2ConstMercado { get; set; }
    public decimal? TotalMercado { get; set; }
    public string? Fuente { get; set; }
    /// <summary>
    /// The ValorAct-prefixed members parallel several earlier value and total columns, with
    /// cochera, porche and terraza folded into one field. They are independent properties, and
    /// nothing here keeps the two sets in step.
    /// </summary>
    public decimal? ValorActualInstalacionesEsp { get; set; }
    public decimal? ValorActCocheraPorcheTerraza { get; set; }
    public decimal? ValorActVolados { get; set; }
    public decimal? ValorActTejabanes { get; set; }
    public decimal? ValorActMallasombra { get; set; }
    public decimal? ValorActM2Terreno { get; set; }
    public decimal? ValorActVRN { get; set; }
    public decimal? ValorActM2Construccion { get; set; }
    public decimal? ValorActTotalFis { get; set; }
    public decimal? ValorActM2ConstMercado { get; set; }
    public decimal? ValorActTotalMercado { get; set; }
}
