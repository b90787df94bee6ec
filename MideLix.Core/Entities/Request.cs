/*
 * Captures one property request: location as state, town and suburb references; land, construction
 * and common areas; and finished and in-construction surfaces per construction type. It links the
 * owning User and one chosen row from each lookup table (age, maintenance, finish, special
 * installation and the Factor tables) through Id fields. It also links optional commercial and
 * cadastral value and construction records. Areas on this class are doubles, while the linked
 * construction rows keep decimals.
 */
using MideLix.Core.Common;
namespace MideLix.Core.Entities;
public class Request : AuditableEntity
{
    public int PropertyType { get; set; }
    public string? PropertyAccount { get; set; }
    public string? PropertyOwner { get; set; }
    /// <summary>
    /// StateId, TownId and SuburbId are required integers paired with Estados, Ciudades and
    /// Colonias references. City further down is a separate nullable int with no navigation
    /// property.
    /// </summary>
    public int StateId { get; set; }
    public Estados State { get; set; }
    public int TownId { get; set; }
    public Ciudades Town { get; set; }
    public int? City { get; set; }
    public string Address { get; set; }
    public string? ExternalNumber { get; set; }
    public string? InternalNumber { get; set; }
    /// <summary>
    /// Stored as an int, so a postal code with leading zeros loses them.
    /// </summary>
    public int? ZipCode { get; set; }
    public int SuburbId { get; set; }
    public Colonias Suburb { get; set; }
    public int PropertyCondition { get; set; }
    public double LandArea { get; set; }
    public double ConstructionArea { get; set; }
    public double CommonArea { get; set; }
    /// <summary>
    /// Both ids are nullable, so a request may carry no building status or building process.
    /// </summary>
    public int? BuildingStatusId { get; set; }
    public BuildingStatus BuildingStatus { get; set; }
    public int? BuildingProcessId { get; set; }
    public BuildingProcess BuildingProcess { get; set; }
    /// <summary>
    /// Finished-prefixed doubles hold completed surface per construction type. The
    /// InConstruction-prefixed set below holds the same types still in progress. Both sets default
    /// to zero rather than null, so an unset area reads as 0.
    /// </summary>
    public double FinishedAdditionalArea { get; set; }
    public double FinishedGarage { get; set; }
    public double FinishedUtilityRoom { get; set; }
    public double FinishedHallway { get; set; }
    public double FinishedPorch { get; set; }
    public double FinishedShadeMeshSurface { get; set; }
    public double FinishedRoofTiles { get; set; }
    public double FinishedTerrace { get; set; }
    public double FinishedFlown { get; set; }
    public double FinishedPool { get; set; }

    /// <summary>
    /// A single overall figure that sits beside the per-type in-progress areas, matching the field
    /// of the same name on ConstruccionProceso.
    /// </summary>
    public double InConstructionProcess { get; set; }
    public double InConstructionAdditionalArea { get; set; }
    public double InConstructionGarage { get; set; }
    public double InConstructionUtilityRoom { get; set; }
    public double InConstructionHallway { get; set; }
    public double InConstructionPorch { get; set; }
    public double InConstructionShadeMeshSurface { get; set; }
    public double InConstructionRoofTiles { get; set; }
    public double InConstructionTerrace { get; set; }
    public double InConstructionFlown { get; set; }
    public double InConstructionPool { get; set; }
    /// <summary>
    /// Coordinates are strings, as on Ciudades, and nothing here validates them.
    /// </summary>
    public string? Latitude { get; set; }
    public string? Longitude { get; set; }
    /// <summary>
    /// Three independent flags; this class places no rule on which combinations are allowed.
    /// </summary>
    public bool DetalleValorPropuesto { get; set; }
    public bool DetalleValorTerreno { get; set; }
    public bool DetalleValorConstruccion { get; set; }

    // Nuevas propiedades
    public bool? ServiciosBasicos { get; set; }
    /// <summary>
    /// Each Id field here selects one lookup row. All are nullable except IdMotivoConsulta, so
    /// every request names a consultation reason while any factor may be left unset.
    /// </summary>
    public int? IdEdadVivienda { get; set; }
    public int? IdMantenimiento { get; set; }
    public int? IdTipoAcabado { get; set; }
    public int? IdInstalacionEspecial { get; set; }
    public int? IdFactorSuperficie { get; set; }
    public int? IdFactorUbicacion { get; set; }
    public int? IdFactorTopografia { get; set; }
    public int? IdInfraestructuraServicios { get; set; }
    public int? IdFactorTipoTecho { get; set; }
    public int? IdFactorMaterialConstruccion { get; set; }
    public int? IdFactorEspecial { get; set; }
    public int IdMotivoConsulta { get; set; }

    //Factores
    public FactorTipoTecho FactorTipoTecho { get; set; }
    public FactorMaterialConstruccion FactorMaterialConstruccion { get; set; }
    public FactorEspecial FactorEspecial { get; set; }
    public InfraestructuraServicios InfraestructuraServicios { get; set; }
    public FactorSuperficie FactorSuperficie { get; set; }
    public FactorUbicacion FactorUbicacion { get; set; }
    public FactorTopografia FactorTopografia { get; set; }
    public EdadVivienda EdadVivienda { get; set; }
    public Mantenimiento Mantenimiento { get; set; }
    public TipoAcabado TipoAcabado { get; set; }
    public InstalacionEspecial InstalacionEspecial { get; set; }
    /// <summary>
    /// No UserId property is declared on this class, so the owner is reachable only through this
    /// reference.
    /// </summary>
    public User User { get; set; }
    /// <summary>
    /// The commercial and cadastral value references below are all nullable, so any of them may be
    /// null when read.
    /// </summary>
    public ValoresAcuerdoColoniaComercial? ColoniaComercial { get; set; }
    public ValoresAcuerdoCategoriaComercial? CategoriaComercial { get; set; }

    // Additional Constructions
    public ConstruccionAdicional? ConstruccionAdicional { get; set; }
    
    // Detalle Mercado
    public ConstruccionProceso? ConstruccionProceso { get; set; }
    public ValoresAcuerdoColoniaComercialCatastral? ColoniaComercialCatastral { get; set; }
    public ValoresAcuerdoCategoriaComercialCatastral? CategoriaComercialCatastral { get; set; }
    
    // Additional Constructions
    public ConstruccionAdicionalCatastral? ConstruccionAdicionalCatastral { get; set; }
    
    // Detalle Mercado
    public ConstruccionProcesoCatastral? ConstruccionProcesoCatastral { get; set; }
    public MotivoConsulta? MotivoConsulta { get; set; }
}
