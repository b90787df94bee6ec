/*
 * Carries one property valuation request with its results: the property's owner, account and
 * location, land, construction and common areas, finished and in-progress extra areas, optional
 * catalog ids for factors such as surface, location and topography, and the commercial and
 * catastral outcomes. Location and catalog links come as an id plus the related DTO. Areas are
 * doubles while money values in ValorComercialDto are decimals, so combining them needs explicit
 * conversion.
 */
namespace MideLix.Application.Dtos;
public class RequestDto
{
    public int Id { get; set; }

    public int PropertyType { get; set; }

    public string PropertyAccount { get; set; }

    public string PropertyOwner { get; set; }

    /// <summary>
    /// StateId, TownId and SuburbId are required ints, each paired with the matching State, Town or
    /// Suburb object.
    /// </summary>
    public int StateId { get; set; }

    public EstadoDto State { get; set; }

    public int TownId { get; set; }

    public CiudadDto Town { get; set; }

    /// <summary>
    /// City is a nullable int with no object beside it and is separate from TownId.
    /// </summary>
    public int? City { get; set; }

    public string Address { get; set; }

    public string ExternalNumber { get; set; }

    public string InternalNumber { get; set; }

    public int? ZipCode { get; set; }

    public int SuburbId { get; set; }

    public ColoniaDto Suburb { get; set; }

    public int PropertyCondition { get; set; }

    public double LandArea { get; set; }

    public double ConstructionArea { get; set; }

    public double CommonArea { get; set; }

    /// <summary>
    /// BildingProcessId and BuildingStatusId are optional, so BuildingProcess and BuildingStatus
    /// may be absent.
    /// </summary>
    public int? BildingProcessId { get; set; }

    public BuildingProcessDto BuildingProcess { get; set; }

    public int? BuildingStatusId { get; set; }

    public BuildingStatusDto BuildingStatus { get; set; }

    /// <summary>
    /// The ten Finished fields list extra areas already built; the InConstruction fields below
    /// follow them in the same order.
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
    /// The three Detalle flags are plain bools and default to false on a new instance.
    /// </summary>
    public bool DetalleValorPropuesto { get; set; }

    public bool DetalleValorTerreno { get; set; }

    public bool DetalleValorConstruccion { get; set; }

    /// <summary>
    /// ServiciosBasicos is a nullable bool, so it has three states: true, false and unset.
    /// </summary>
    public bool? ServiciosBasicos { get; set; }

    /// <summary>
    /// Each Id field in this run is an optional int, left null when unset.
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

    public double? PorcentajeInclinacion { get; set; }

    /// <summary>
    /// InConstructionProcess has no Finished counterpart; the ten InConstruction fields after it
    /// match the Finished ones item by item.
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
    /// Coordinates are strings, so callers parse them before any numeric use.
    /// </summary>
    public string Latitude { get; set; }

    public string Longitude { get; set; }

    public DateTime CreatedAt { get; set; }

    public UserDto User { get; set; }

    /// <summary>
    /// The commercial and catastral result groups share one shape: two ValorComercialDto and two
    /// ConstructionInfoDto each.
    /// </summary>
    public ValorComercialDto ColoniaComercial { get; set; }

    public ValorComercialDto CategoriaComercial { get; set; }

    public ConstructionInfoDto ConstruccionAdicional { get; set; }

    public ConstructionInfoDto ConstruccionProceso { get; set; }

    public ValorComercialDto ColoniaComercialCatastral { get; set; }

    public ValorComercialDto CategoriaComercialCatastral { get; set; }

    public ConstructionInfoDto ConstruccionAdicionalCatastral { get; set; }

    public ConstructionInfoDto ConstruccionProcesoCatastral { get; set; }

    /// <summary>
    /// EscrituracionComercial and EscrituracionCatastral are optional ints, one per result group.
    /// </summary>
    public int? EscrituracionComercial { get; set; }

    public int ? EscrituracionCatastral { get; set; }

    /// <summary>
    /// IdMotivoConsulta is a required int, unlike most ids here, and pairs with MotivoConsulta.
    /// </summary>
    public int IdMotivoConsulta { get; set; }

    public MotivoConsultaDto MotivoConsulta { get; set; }
}
