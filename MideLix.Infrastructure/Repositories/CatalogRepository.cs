/*
 * Reads and updates catalog, pricing and plan data through the application database context, and
 * keeps the lookup tables in an in-memory cache. Most lookup tables are loaded as whole lists
 * under one fixed cache key with a seven-day absolute expiration. The by-id methods search that
 * cached list in memory, so the first by-id call loads the whole table. Neighborhood lists are
 * cached per city, and AppData averages per colonia or per category, with database queries used
 * when the cache has no match. Nothing here removes or refreshes a cache entry, so database edits
 * to a cached table show only after its entry expires. Plans, plan types and query types are read
 * straight from the database with soft-deleted rows filtered out, and are updated by copying
 * fields onto the tracked entity and then saving.
 */
using Microsoft.Extensions.Caching.Memory;
using MideLix.Application.Interfaces;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MideLix.Infrastructure.Repositories
{

    /// <summary>
    /// The cache is injected and may be shared with other components, so the string keys used below
    /// (per-table names and the "Colonias_", "AppData_colonia_" and "AppData_categoria_" prefixes)
    /// must stay unique within it.
    /// </summary>
    public class CatalogRepository : ICatalogRepository
    {
        private readonly IApplicationDbContext dbContext;
        private readonly IMemoryCache memoryCache;
        /// <summary>
        /// Every cache entry in this class uses this as its absolute lifetime in days; a
        /// lookup-table change in the database can take up to seven days to appear.
        /// </summary>
        private const int CachedDays = 7;
        public CatalogRepository(IApplicationDbContext dbContext, IMemoryCache memoryCache)
        {

            this.dbContext = dbContext;
            this.memoryCache = memoryCache;

        }
        /// <summary>
        /// Hands the entity to the context's AddEntity and returns the same reference it was given,
        /// not a copy read back from the database.
        /// </summary>
        public async Task<T> Create<T>(T entity) where T : class
        {
            await dbContext.AddEntity<T>(entity);
            return entity;
        }
        public async Task DeletePlan(int id)
        {
            // Soft delete: the row is kept and only Deleted is set, and GetPlan and GetPlans then
            // skip it. A plan with this id must exist, because FirstOrDefault gives null otherwise
            // and setting Deleted on null throws.
            dbContext.Plan.FirstOrDefault(p => p.Id == id).Deleted = true;
            await dbContext.SaveChangesAsync();
        }

        #region Colonias
        public async Task<List<Colonias>> GetColoniasByCityId(int id)
        {
            // One entry per city, so a change to one city's colonias leaves the other cities'
            // entries untouched.
            string cachedKey = $"Colonias_{id}";
            return await memoryCache.GetOrCreateAsync(cachedKey, async (entry) =>
            {
                entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                // Colonias whose Categoria is 0 are left out of the cached list. GetColoniaById
                // and GetCategoria reach such colonias only through their database fallback.
                return await dbContext.Colonias.Where(c => c.CityId == id && c.Categoria != 0).ToListAsync();

            });

        }
        /// <summary>
        /// Tries the city's cached list first and queries the database by id only when that fails.
        /// The fallback ignores cityId and the Categoria filter. For example, colonia 5 in city 2
        /// with Categoria 0 is missing from the "Colonias_2" list but is still returned by the
        /// second query. It is also found there if it belongs to another city.
        /// </summary>
        public async Task<Colonias> GetColoniaById(int id, int cityId)
        {
            //Obtenido de colonias por ciudad en cache
            var data = (await GetColoniasByCityId(cityId)).FirstOrDefault(c => c.Id == id);

            if (data != null)
            {
                return data;
            }

            //Si no se encuentra en cache se obtiene de la base de datos
            data = await dbContext.Colonias.FirstOrDefaultAsync(c => c.Id == id);

            // Null when no colonia has this id at all.
            return data;

        }

        public async Task<AppData> GetAppDataByColoniaId(int id)
        {
            // The key uses the colonia id, but the figures are grouped by colonia name. Two
            // colonia ids that share a name therefore get separate entries with identical values.
            string cachedKey = $"AppData_colonia_{id}";

            // Uses TryGetValue and Set instead of GetOrCreateAsync. Two concurrent misses can both
            // run the queries below, and the later Set overwrites the earlier one with equal data.
            if (memoryCache.TryGetValue(cachedKey, out AppData app))
            {
                return app;
            }
            // AppData rows are linked to a colonia only by its name, so the name is resolved
            // first.
            var name = await dbContext.Colonias.Where(c => c.Id == id).Select(s => s.Colonia).FirstOrDefaultAsync();

            // An unknown id or an empty name returns null without caching anything, so each such
            // call queries the database again.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // Filtering on one name and grouping by it yields at most one group, so
            // FirstOrDefaultAsync takes the only row or null. For example, rows with
            // ValorActM2Terreno 100, 200 and 300 give an average of 200, a maximum of 300 and a
            // minimum of 100.
            var result = await dbContext.AppData.Where(c => c.Colonia == name).GroupBy(c => c.Colonia)
                .Select(g => new
                {
                    AvgVM2TCat = g.Average(a => a.VM2TCat),
                    AvgVM2CCat = g.Average(a => a.VM2CCat),
                    AvgValorActM2Terreno = g.Average(a => a.ValorActM2Terreno),
                    AvgValorActM2Construccion = g.Average(a => a.ValorActM2Construccion),
                    AvgCantMSupTerrenoM2 = g.Average(a => a.CantMSupTerrenoM2),
                    MaxValorActM2Terreno = g.Max(a => a.ValorActM2Terreno),
                    MinValorActM2Terreno = g.Min(a => a.ValorActM2Terreno)
                }).FirstOrDefaultAsync();

            // When no AppData row has the name, result is null and every field becomes 0. That
            // all-zero object is still cached below for seven days.
            var data = new AppData
            {
                VM2TCat = result?.AvgVM2TCat ?? 0.0m,
                VM2CCat = result?.AvgVM2CCat ?? 0.0m,
                ValorActM2Terreno = result?.AvgValorActM2Terreno ?? 0.0m,
                ValorActM2Construccion = result?.AvgValorActM2Construccion ?? 0.0m,
                CantMSupTerrenoM2 = result?.AvgCantMSupTerrenoM2 ?? 0.0m,
                PrecioMaxTerreno = result?.MaxValorActM2Terreno ?? 0.0m,
                PrecioMinTerreno = result?.MinValorActM2Terreno ?? 0.0m
            };
            // Stores the new object reference itself, so a caller that changes the returned
            // AppData also changes what later calls get from the cache.
            memoryCache.Set(cachedKey, data, TimeSpan.FromDays(CachedDays));
            return data;
        }
        #endregion

        /// <summary>
        /// Same aggregation as GetAppDataByColoniaId, but the rows are matched directly on
        /// Categoria and no name lookup comes first.
        /// </summary>
        public async Task<AppData> GetAppDataByCategoria(decimal id)
        {
            // The decimal is formatted into the key with its scale and the current culture, so 3
            // and 3.0 produce different keys and are cached separately, though both select the
            // same rows.
            string cachedKey = $"AppData_categoria_{id}";

            if (memoryCache.TryGetValue(cachedKey, out AppData app))
            {
                return app;
            }

            // At most one group exists, since every row passing the filter has the same Categoria.
            var result = await dbContext.AppData.Where(c => c.Categoria == id).GroupBy(c => c.Categoria)
                            .Select(g => new
                            {
                                AvgVM2TCat = g.Average(a => a.VM2TCat),
                                AvgVM2CCat = g.Average(a => a.VM2CCat),
                                AvgValorActM2Terreno = g.Average(a => a.ValorActM2Terreno),
                                AvgValorActM2Construccion = g.Average(a => a.ValorActM2Construccion),
                                AvgCantMSupTerrenoM2 = g.Average(a => a.CantMSupTerrenoM2),
                                MaxValorActM2Terreno = g.Max(a => a.ValorActM2Terreno),
                                MinValorActM2Terreno = g.Min(a => a.ValorActM2Terreno)
                            }).FirstOrDefaultAsync();

            // An unknown category gives an all-zero AppData, never null, and that result is cached
            // like a real one.
            var data = new AppData
            {
                VM2TCat = result?.AvgVM2TCat ?? 0.0m,
                VM2CCat = result?.AvgVM2CCat ?? 0.0m,
                ValorActM2Terreno = result?.AvgValorActM2Terreno ?? 0.0m,
                ValorActM2Construccion = result?.AvgValorActM2Construccion ?? 0.0m,
                CantMSupTerrenoM2 = result?.AvgCantMSupTerrenoM2 ?? 0.0m,
                PrecioMaxTerreno = result?.MaxValorActM2Terreno ?? 0.0m,
                PrecioMinTerreno = result?.MinValorActM2Terreno ?? 0.0m
            };
            memoryCache.Set(cachedKey, data, TimeSpan.FromDays(CachedDays));
            return data;
        }

        //GetCategoria
        #region Colonias
        public async Task<decimal> GetCategoria(int id, int cityId)
        {
            //Obtenido de colonias por ciudad en cache
            var data = (await GetColoniasByCityId(cityId)).FirstOrDefault(c => c.Id == id);

            // A hit in the cached city list can never give 0, because that list excludes Categoria
            // 0. Otherwise the database is queried by id alone. It returns the stored category, or
            // 0 when no colonia has the id.
            if (data != null)
            {
                return data.Categoria;
            }

            //Si no se encuentra en cache se obtiene de la base de datos
            return await dbContext.Colonias.Where(c => c.Id == id).Select(s => s.Categoria).FirstOrDefaultAsync();

        }

        #endregion

        #region Calculo
        /// <summary>
        /// Not cached; each call queries the table and returns the first row with the category, or
        /// null.
        /// </summary>
        public async Task<TCCVVRN> GetTCCVVRNByCategory(int category)
        {
            return await dbContext.TCCVVRN.FirstOrDefaultAsync(t => t.Categoria == category);
        }
        /// <summary>
        /// Same lookup as GetTCCVVRNByCategory, against the other table, and likewise null when no
        /// row matches.
        /// </summary>
        public async Task<TCVVRN> GetTCVVRNByCategory(int category)
        {
            return await dbContext.TCVVRN.FirstOrDefaultAsync(t => t.Categoria == category);
        }

        #endregion

        #region Plans
        public async Task<Plan> GetPlan(int id)
        {
            // Loads TipoConsulta and TipoPlan with the plan. Returns null for a missing id and
            // also for a soft-deleted plan.
            return await dbContext.Plan.Include(i => i.TipoConsulta).Include(i => i.TipoPlan).FirstOrDefaultAsync(p => p.Id == id && !p.Deleted);
        }
        public async Task<List<Plan>> GetPlans()
        {
            // Returns every plan that is not soft-deleted, with both related types loaded.
            return await dbContext.Plan.Include(i => i.TipoConsulta).Include(i => i.TipoPlan).Where(p => !p.Deleted).ToListAsync();
        }

        public async Task<Plan> UpdatePlans(Plan plan)
        {

            // This lookup does not check Deleted, so a soft-deleted plan can still be updated. The
            // id must exist, or the first assignment below throws on null.
            var entity = dbContext.Plan.FirstOrDefault(p => p.Id == plan.Id);
            entity.Description = plan.Description;
            entity.Price = plan.Price;
            entity.AvailableCertificates = plan.AvailableCertificates;
            entity.IdConsulta = plan.IdConsulta;
            entity.IdTipoPlan = plan.IdTipoPlan;
            entity.SpecialPrice = plan.SpecialPrice;
            // Deleted is not copied, so this method cannot soft-delete or restore a plan;
            // DeletePlan is the only path that sets Deleted.
            entity.MonthsAvailable = plan.MonthsAvailable;

            // The context tracks the entity it loaded, so saving writes the assigned fields
            // without any explicit update call.
            await dbContext.SaveChangesAsync();

            return entity;
        }

        #endregion
        #region Arancel Notarios

        public Task<ArancelNotarios> GetArancelNotarios(decimal value)
        {
            // Both range bounds are inclusive. A value that equals one row's RangoMax and the next
            // row's RangoMin matches both, and with no ordering either row may come first.
            // FirstAsync throws when no range holds the value. The task is returned without being
            // awaited here, so the exception surfaces where the caller awaits it.
            return dbContext.ArancelNotarios.Where(an => an.RangoMin.Value <= value && an.RangoMax.Value >= value).FirstAsync();
        }


        #endregion

        #region Registro Publico

        public Task<RegistroPublico> GetRegistroPublico(decimal value)
        {
            // Same inclusive range search as GetArancelNotarios, on the RegistroPublico table, and
            // it throws in the same way when nothing matches.
            return dbContext.RegistroPublico.Where(an => an.RangoMin.Value <= value && an.RangoMax.Value >= value).FirstAsync();
        }


        #endregion
        #region Catalogs
        #region BuildingProcess

        /// <summary>
        /// Unlike most catalogs below, this list keeps soft-deleted rows, because the query has no
        /// Deleted filter.
        /// </summary>
        public async Task<List<BuildingProcess>> GetBuildingProcess()
        {
            return await memoryCache.GetOrCreateAsync("BuildingProcess",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.BuildingProcess.ToListAsync();
                });
        }
        public async Task<BuildingProcess> GetBuildingProcess(int id)
        {
            // Searches the cached list in memory; an unknown id gives null.
            return (await GetBuildingProcess()).FirstOrDefault(an => an.Id == id);
        }
        #endregion
        #region Antiguedad

        public async Task<decimal> GetBuildingStatusPonderation(int id)
        {
            // An unknown id yields 0, which callers cannot tell apart from a stored ponderation of
            // 0.
            return (await GetBuildingStatuses()).Where(c => c.Id == id).Select(s => s.Ponderation).FirstOrDefault();
        }

        public async Task<List<BuildingStatus>> GetBuildingStatuses()
        {
            return await memoryCache.GetOrCreateAsync("BuildingStatus",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    // Also loads every row, with no Deleted filter, so soft-deleted statuses stay
                    // available to GetBuildingStatusPonderation.
                    return await dbContext.BuildingStatus.ToListAsync();
                });
        }

        #endregion

        #region EdadVivienda

        public async Task<EdadVivienda> GetEdadVivienda(int id)
        {
            return (await GetEdadViviendaList()).FirstOrDefault(an => an.Id == id);
        }
        public async Task<List<EdadVivienda>> GetEdadViviendaList()
        {
            return await memoryCache.GetOrCreateAsync("EdadVivienda",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    // Soft-deleted rows are dropped when the list is cached, so by-id lookups
                    // return null for them.
                    return await dbContext.EdadVivienda.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion

        #region Tipo Acabado
        public async Task<TipoAcabado> GetTipoAcabado(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetTipoAcabadoList()).FirstOrDefault(an => an.Id == id);
        }
        public async Task<List<TipoAcabado>> GetTipoAcabadoList()
        {
            return await memoryCache.GetOrCreateAsync("TipoAcabado",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.TipoAcabado.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion

        #region Mantenimiento
        public async Task<Mantenimiento> GetMantenimiento(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetMantenimientoList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<Mantenimiento>> GetMantenimientoList()
        {
            return await memoryCache.GetOrCreateAsync("Mantenimiento",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.Mantenimiento.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion

        #region InstalacionEspecial
        public async Task<InstalacionEspecial> GetInstalacionEspecial(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetInstalacionEspecialList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<InstalacionEspecial>> GetInstalacionEspecialList()
        {
            return await memoryCache.GetOrCreateAsync("InstalacionEspecial",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.InstalacionEspecial.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion

        #region Factor Topografia
        public async Task<FactorTopografia> GetFactorTopografia(int idCondicionTopografica, decimal inclinacion)
        {
            var data = await GetFactorTopografiaList();
            // Inclinations up to 1 must fall inside a row's inclusive PorcentajeMinimo to
            // PorcentajeMaximo range for the condition. For example, 0.5 matches a row with range
            // 0 to 1.
            if (inclinacion <= (decimal)1)
            {
                return data.FirstOrDefault(an => an.IdCondicionTopografia == idCondicionTopografica && inclinacion >= an.PorcentajeMinimo && inclinacion <= an.PorcentajeMaximo);
            }
            else
            {
                // Above 1, the first row for the condition whose PorcentajeMaximo is strictly
                // greater is taken, and the minimum is ignored. With rows stored with maxima 10,
                // 20 and 30, an inclination of 15 picks the 20 row. The pick follows the cached
                // list's order, which the query does not set. An inclination of 30 matches none of
                // those rows and gives null.
                return data.FirstOrDefault(an => an.IdCondicionTopografia == idCondicionTopografica && an.PorcentajeMaximo > inclinacion);
            }
        }

        public async Task<List<FactorTopografia>> GetFactorTopografiaList()
        {
            return await memoryCache.GetOrCreateAsync("FactorTopografia",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    // The cached list keeps all topography conditions together, and
                    // GetFactorTopografia filters it by condition on each call.
                    return await dbContext.FactorTopografia.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion


        #region Condicion Topografica
        public async Task<CondicionTopografica> GetCondicionTopografica(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetCondicionTopograficaList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<CondicionTopografica>> GetCondicionTopograficaList()
        {
            return await memoryCache.GetOrCreateAsync("CondicionTopografica",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.CondicionTopografica.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion
        #region FactorUbicacion
        public async Task<FactorUbicacion> GetFactorUbicacion(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetFactorUbicacionList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<FactorUbicacion>> GetFactorUbicacionList()
        {
            return await memoryCache.GetOrCreateAsync("FactorUbicacion",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.FactorUbicacion.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion
        #region FactorSuperficie
        public async Task<FactorSuperficie> GetFactorSuperficie(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetFactorSuperficieList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<FactorSuperficie>> GetFactorSuperficieList()
        {
            return await memoryCache.GetOrCreateAsync("FactorSuperficie",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.FactorSuperficie.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion
        #region InfraestructuraServicios
        public async Task<InfraestructuraServicios> GetInfraestructuraServicios(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetInfraestructuraServiciosList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<InfraestructuraServicios>> GetInfraestructuraServiciosList()
        {
            return await memoryCache.GetOrCreateAsync("InfraestructuraServicios",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.InfraestructuraServicios.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion
        #region FactorTipoTecho
        public async Task<FactorTipoTecho> GetFactorTipoTecho(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetFactorTipoTechoList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<FactorTipoTecho>> GetFactorTipoTechoList()
        {
            return await memoryCache.GetOrCreateAsync("FactorTipoTecho",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.FactorTipoTecho.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion
        #region FactorEspecial
        public async Task<FactorEspecial> GetFactorEspecial(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetFactorEspecialList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<FactorEspecial>> GetFactorEspecialList()
        {
            return await memoryCache.GetOrCreateAsync("FactorEspecial",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.FactorEspecial.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion
        #region FactorMaterialConstruccion
        public async Task<FactorMaterialConstruccion> GetFactorMaterialConstruccion(int id)
        {
            // Searches the cached list in memory; a missing or soft-deleted id gives null.
            return (await GetFactorMaterialConstruccionList()).FirstOrDefault(an => an.Id == id);
        }

        public async Task<List<FactorMaterialConstruccion>> GetFactorMaterialConstruccionList()
        {
            return await memoryCache.GetOrCreateAsync("FactorMaterialConstruccion",
                async (entry) =>
                {
                    entry.SetAbsoluteExpiration(TimeSpan.FromDays(CachedDays));

                    return await dbContext.FactorMaterialConstruccion.Where(p => !p.Deleted).ToListAsync();

                });
        }
        #endregion
        #endregion

        #region Plans
        /// <summary>
        /// Update TipoPlan
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        public async Task<TipoPlan> UpdateTipoPlan(TipoPlan tipoPlan)
        {

            // The id must exist, and soft-deleted rows are included, so a deleted type can still
            // be edited.
            var entity = dbContext.TipoPlan.FirstOrDefault(p => p.Id == tipoPlan.Id);

            //Delete entities
            if (tipoPlan.Deleted == true)
            {
                // A delete request changes only Deleted; any Description or ShowEdit sent with it
                // is ignored.
                entity.Deleted = tipoPlan.Deleted;
            }
            else
            {
                // The edit branch never touches Deleted, so sending Deleted false does not restore
                // a soft-deleted type.
                entity.Description = tipoPlan.Description;
                entity.ShowEdit = tipoPlan.ShowEdit;
            }
            // The changes are saved through the tracked entity loaded above.
            await dbContext.SaveChangesAsync();

            return entity;
        }

        public async Task<TipoConsulta> UpdateTipoConsulta(TipoConsulta tipoConsulta)
        {

            // Same pattern as UpdateTipoPlan: the id must exist, and soft-deleted rows are
            // included in the lookup.
            var entity = dbContext.TipoConsulta.FirstOrDefault(p => p.Id == tipoConsulta.Id);
            //Delete entities
            if (tipoConsulta.Deleted == true)
            {
                // A delete request changes only Deleted; any display flags sent with it are
                // ignored.
                entity.Deleted = tipoConsulta.Deleted;
            }
            else
            {
                // The edit branch copies the description and every Show flag but never Deleted, so
                // an edit cannot restore a soft-deleted query type.
                entity.Description = tipoConsulta.Description;
                entity.ShowPropValue = tipoConsulta.ShowPropValue;
                entity.ShowMinPropValue = tipoConsulta.ShowMinPropValue;
                entity.ShowMaxPropValue = tipoConsulta.ShowMaxPropValue;
                entity.ShowRentValue = tipoConsulta.ShowRentValue;
                entity.ShowCatValue = tipoConsulta.ShowCatValue;
                entity.ShowEscValue = tipoConsulta.ShowEscValue;
                entity.ShowGraphs = tipoConsulta.ShowGraphs;
            }

            await dbContext.SaveChangesAsync();

            return entity;
        }

        /// <summary>
        /// Get plan by Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<TipoPlan> GetTipoPlan(int id)
        {
            // Not cached; a soft-deleted type gives null, just as a missing id does.
            return await dbContext.TipoPlan.FirstOrDefaultAsync(p => p.Id == id && !p.Deleted);
        }
        /// <summary>
        /// Get plan types
        /// </summary>
        /// <returns></returns>
        public async Task<List<TipoPlan>> GetTipoPlans()
        {
            return await dbContext.TipoPlan.Where(p => !p.Deleted).ToListAsync();
        }
        #region Consultas
        /// <summary>
        /// Overload by id: a soft-deleted motivo gives null, like an unknown id.
        /// </summary>
        public async Task<MotivoConsulta> GetMotivoConsultas(int id)
        {
            return await dbContext.MotivoConsulta.FirstOrDefaultAsync(p => p.Id == id && !p.Deleted);
        }
        /// <summary>
        /// Returns only motivos that are not soft-deleted, read from the database on every call.
        /// </summary>
        public async Task<List<MotivoConsulta>> GetMotivoConsultas()
        {
            return await dbContext.MotivoConsulta.Where(p => !p.Deleted).ToListAsync();
        }
        #endregion

        #region Consultas
        /// <summary>
        /// Not cached; a soft-deleted query type gives null, just as a missing id does.
        /// </summary>
        public async Task<TipoConsulta> GetTipoConsulta(int id)
        {
            return await dbContext.TipoConsulta.FirstOrDefaultAsync(p => p.Id == id && !p.Deleted);
        }
        /// <summary>
        /// Returns only query types that are not soft-deleted, read from the database on every
        /// call.
        /// </summary>
        public async Task<List<TipoConsulta>> GetTipoConsultas()
        {
            return await dbContext.TipoConsulta.Where(p => !p.Deleted).ToListAsync();
        }
        #endregion
        #endregion
    }
}
