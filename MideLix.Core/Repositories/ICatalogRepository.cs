/*
 * Data-access contract for the lookup catalogs: colonias per city, category tables,
 * ArancelNotarios and RegistroPublico, building and property factors, and plan and consultation
 * types. Most catalogs have a pair of methods, one that returns a single record by integer id and
 * one that returns the whole list. The only writes are the generic Create, the plan update and
 * delete, and the TipoPlan and TipoConsulta updates.
 */
namespace MideLix.Core.Repositories;

using Entities;

public interface ICatalogRepository
{
    /// <summary>
    /// This overloads GetBuildingProcess(int): the parameterless form returns the list, and the int
    /// form returns one record.
    /// </summary>
    Task<List<BuildingProcess>> GetBuildingProcess();
    Task<List<Colonias>> GetColoniasByCityId(int id);
    /// <summary>
    /// The city id is needed as well as the colonia id, as in GetCategoria.
    /// </summary>
    Task<Colonias> GetColoniaById(int id, int cityId);
    Task<List<BuildingStatus>> GetBuildingStatuses();
    /// <summary>
    /// TCVVRN and TCCVVRN differ by one letter and are separate types, each with its own category
    /// lookup.
    /// </summary>
    Task<TCVVRN> GetTCVVRNByCategory(int category);
    Task<List<Plan>> GetPlans();
    /// <summary>
    /// Generic insert for any entity class.
    /// </summary>
    Task<T> Create<T>(T entity) where T : class;
    Task<Plan> GetPlan(int id);
    Task<Plan> UpdatePlans(Plan plan);
    Task DeletePlan(int id);
    /// <summary>
    /// Both of these lookups take a decimal amount rather than an id.
    /// </summary>
    Task<ArancelNotarios> GetArancelNotarios(decimal value);
    Task<RegistroPublico> GetRegistroPublico(decimal value);
    Task<AppData> GetAppDataByColoniaId(int id);
    /// <summary>
    /// Keyed by a decimal category.
    /// </summary>
    Task<AppData> GetAppDataByCategoria(decimal id);
    /// <summary>
    /// The decimal it returns is the type GetAppDataByCategoria takes, so the two calls can be
    /// chained.
    /// </summary>
    Task<decimal> GetCategoria(int id, int cityId);
    Task<decimal> GetBuildingStatusPonderation(int id);
    Task<BuildingProcess> GetBuildingProcess(int id);
    Task<TCCVVRN> GetTCCVVRNByCategory(int category);

    Task<EdadVivienda> GetEdadVivienda(int id);
    Task<List<EdadVivienda>> GetEdadViviendaList();

    Task<TipoAcabado> GetTipoAcabado(int id);
    Task<List<TipoAcabado>> GetTipoAcabadoList();

    Task<Mantenimiento> GetMantenimiento(int id);
    Task<List<Mantenimiento>> GetMantenimientoList();

    Task<InstalacionEspecial> GetInstalacionEspecial(int id);
    Task<List<InstalacionEspecial>> GetInstalacionEspecialList();
    
    /// <summary>
    /// This is the only factor lookup that needs a second key, a decimal inclinacion alongside the
    /// condition id.
    /// </summary>
    Task<FactorTopografia> GetFactorTopografia(int idCondicionTopografica, decimal inclinacion);
    Task<List<FactorTopografia>> GetFactorTopografiaList();
    Task<CondicionTopografica> GetCondicionTopografica(int id);
    Task<List<CondicionTopografica>> GetCondicionTopograficaList();

    Task<FactorUbicacion> GetFactorUbicacion(int id);
    Task<List<FactorUbicacion>> GetFactorUbicacionList();

    Task<FactorSuperficie> GetFactorSuperficie(int id);
    Task<List<FactorSuperficie>> GetFactorSuperficieList();

    Task<InfraestructuraServicios> GetInfraestructuraServicios(int id);
    Task<List<InfraestructuraServicios>> GetInfraestructuraServiciosList();

    Task<FactorTipoTecho> GetFactorTipoTecho(int id);
    Task<List<FactorTipoTecho>> GetFactorTipoTechoList();

    Task<FactorEspecial> GetFactorEspecial(int id);
    Task<List<FactorEspecial>> GetFactorEspecialList();

    Task<FactorMaterialConstruccion> GetFactorMaterialConstruccion(int id);
    Task<List<FactorMaterialConstruccion>> GetFactorMaterialConstruccionList();
    Task<TipoPlan> UpdateTipoPlan(TipoPlan tipoPlan);
    Task<TipoConsulta> UpdateTipoConsulta(TipoConsulta tipoConsulta);
    Task<TipoPlan> GetTipoPlan(int id);
    Task<List<TipoPlan>> GetTipoPlans();
    Task<TipoConsulta> GetTipoConsulta(int id);
    Task<List<TipoConsulta>> GetTipoConsultas();
    /// <summary>
    /// It shares its name with the list method below; this int overload returns a single
    /// MotivoConsulta.
    /// </summary>
    Task<MotivoConsulta> GetMotivoConsultas(int id);
    Task<List<MotivoConsulta>> GetMotivoConsultas();
}
