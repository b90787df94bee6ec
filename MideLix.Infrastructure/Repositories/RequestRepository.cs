/*
 * Reads and writes Request records and MotivoConsulta records through one injected database
 * context. Creates hand the new entity to the context's AddEntity and treat a positive result as
 * success. Updates load the stored row, copy selected values onto it and call SaveChangesAsync.
 * Deletion of a MotivoConsulta only sets a flag. Request reads eagerly load a different set of
 * related records depending on the method. UpdateRequest relies on UpdateRequestProperties, which
 * writes through eight related objects, so both the stored row and the incoming values must have
 * those objects present.
 */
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
    /// Every method works on the single context passed to the constructor. Related rows loaded by
    /// one call stay with that context, and edits from several calls are written by whichever
    /// SaveChangesAsync runs next.
    /// </summary>
    public class RequestRepository : IRequestRepository
    {
        /// <summary>
        /// The context is shared by all methods and is never replaced after construction, so its
        /// lifetime decides how long loaded entities stay tracked.
        /// </summary>
        private readonly IApplicationDbContext dbContext;

        public RequestRepository(IApplicationDbContext dbContext)
        {
            this.dbContext = dbContext;
        }

        /// <summary>
        /// Motivo Consulta
        /// </summary>
        public async Task<MotivoConsulta> CreateMotivoConsulta(MotivoConsulta motivoConsulta)
        {
            // A result above zero from AddEntity counts as success, and the same instance is
            // returned to the caller. A result of zero or less falls through to the exception
            // below.
            if (await dbContext.AddEntity(motivoConsulta) > 0)
            {
                return motivoConsulta;
            }

            // Failure is reported as a plain Exception with a Spanish message, not a specific
            // type, so callers can only catch it generally.
            throw new Exception("No se pudo guardar el registro");
        }

        /// <summary>
        /// Motivo Consulta
        /// </summary>
        public async Task<MotivoConsulta> UpdateMotivoConsulta(MotivoConsulta newValues)
        {
            // The caller must pass the Id of an existing row, because the result is used without a
            // null check. The lookup is synchronous even though the method is async.
            MotivoConsulta entity = dbContext.MotivoConsulta.FirstOrDefault(r => r.Id == newValues.Id);

            // Descripcion is the only value copied. Every other field of newValues is ignored, and
            // the tracked entity keeps its stored values.
            entity.Descripcion = newValues.Descripcion;

            // The assignment above is written because the entity came from this context's query,
            // so the context saves the edit in place.
            await dbContext.SaveChangesAsync();

            // The method returns the tracked stored entity, not the newValues argument the caller
            // passed in.
            return entity;
        }

        public async Task DeleteMotivoConsulta(int id)
        {
            // The row is found by Id alone, and a row already flagged Deleted is found again
            // without error.
            var motivoConsulta = await dbContext.MotivoConsulta.FirstOrDefaultAsync(c => c.Id == id);
            // This is a soft delete: the row stays in the table and only its Deleted flag changes.
            // Any filtering of flagged rows must happen in the queries that read them.
            motivoConsulta.Deleted = true;
            await dbContext.SaveChangesAsync();
        }


        /// <summary>
        /// This method does two things: it moves a request to another user and charges one
        /// certificate to a plan. It returns false only when no request has the given id; otherwise
        /// it returns whatever the save reports.
        /// </summary>
        public async Task<bool> UpdateRequestOwner(int id, Guid userId, int activePlan)
        {

            var request = await dbContext.Requests.FirstOrDefaultAsync(c => c.Id == id);
            if (request != null)
            {
                // The user found here, or null if none matches, is assigned to the request. No
                // separate check is made on the user.
                var user = await dbContext.Users.FirstOrDefaultAsync(u => u.Id == userId);
                request.User = user;

                // activePlan is an id in UserPlans and is looked up on its own. It does not need
                // to belong to the user assigned above.
                var plan = await dbContext.UserPlans.FirstOrDefaultAsync(c => c.Id == activePlan);
                // If no plan matches, the owner change is still saved and no certificate is
                // charged.
                if (plan != null)
                {
                    // The count drops by one on each successful call. For example, a plan with 5
                    // available certificates has 4 after this call is saved.
                    plan.AvailableCertificates -= 1;
                }

                // One save writes the owner change and the plan decrement together. The result is
                // true when at least one row was written.
                return await dbContext.SaveChangesAsync() > 0;
            }

            return false;
        }
        public async Task<Request> CreateRequest(Request request)
        {

            // This works the same way as CreateMotivoConsulta: a positive result from AddEntity
            // returns the same Request instance, and anything else throws.
            if (await dbContext.AddEntity(request) > 0)
            {
                return request;
            }
            throw new Exception("No se pudo guardar el registro");
        }

        /// <summary>
        /// This method returns every request, newest first by CreatedAt. It loads fourteen direct
        /// relations but not the user's Plan, FactorTopografia or MotivoConsulta, so those remain
        /// unloaded on the results.
        /// </summary>
        public async Task<List<Request>> GetAll()
        {
            return await dbContext.Requests
                .Include(p => p.User)
                .Include(p => p.State)
                .Include(p => p.Town)
                .Include(p => p.Suburb)
                .Include(p => p.BuildingProcess)
                .Include(p => p.BuildingStatus)
                .Include(p => p.ConstruccionAdicional)
                .Include(p => p.ConstruccionProceso)
                .Include(p => p.CategoriaComercial)
                .Include(p => p.ColoniaComercial)
                .Include(p => p.ConstruccionAdicionalCatastral)
                .Include(p => p.ConstruccionProcesoCatastral)
                .Include(p => p.CategoriaComercialCatastral)
                .Include(p => p.ColoniaComercialCatastral)
                .OrderByDescending(p => p.CreatedAt)
                .ToListAsync();
        }

        /// <summary>
        /// This method returns one request with the widest graph in this class. It adds the user's
        /// Plan, FactorTopografia and MotivoConsulta to the relations GetAll loads. It returns null
        /// when no request has the id.
        /// </summary>
        public async Task<Request> GetById(int id)
        {
            return await dbContext.Requests
                .Include(p => p.User)
                .ThenInclude(u => u.Plan)
                .Include(p => p.State)
                .Include(p => p.Town)
                .Include(p => p.Suburb)
                .Include(p => p.BuildingProcess)
                .Include(p => p.BuildingStatus)
                .Include(p => p.ConstruccionAdicional)
                .Include(p => p.ConstruccionProceso)
                .Include(p => p.CategoriaComercial)
                .Include(p => p.ColoniaComercial)
                .Include(p => p.ConstruccionAdicionalCatastral)
                .Include(p => p.ConstruccionProcesoCatastral)
                .Include(p => p.CategoriaComercialCatastral)
                .Include(p => p.ColoniaComercialCatastral)
                .Include(p => p.FactorTopografia)
                .Include(p => p.MotivoConsulta)
                .FirstOrDefaultAsync(r => r.Id == id);
        }

        /// <summary>
        /// This method lists the requests whose owner matches userId, newest first. It includes the
        /// user's Plan but not FactorTopografia or MotivoConsulta.
        /// </summary>
        public async Task<List<Request>> GetByUser(string userId)
        {
            // The owner is compared as text by calling ToString on the Guid. userId must therefore
            // be written exactly as that conversion writes it, or no rows match.
            return await dbContext.Requests
                .Include(p => p.User)
                .ThenInclude(u => u.Plan)
                .Include(p => p.State)
                .Include(p => p.Town)

                .Include(p => p.Suburb)
                .Include(p => p.BuildingProcess)
                .Include(p => p.BuildingStatus)
                .Include(p => p.ConstruccionAdicional)
                .Include(p => p.ConstruccionProceso)
                .Include(p => p.CategoriaComercial)
                .Include(p => p.ColoniaComercial)
                .Include(p => p.ConstruccionAdicionalCatastral)
                .Include(p => p.ConstruccionProcesoCatastral)
                .Include(p => p.CategoriaComercialCatastral)
                .Include(p => p.ColoniaComercialCatastral)

                .Where(f => f.User.Id.ToString() == userId)
                 .OrderByDescending(p => p.CreatedAt)
                 .ToListAsync();
                
        }

        /// <summary>
        /// This method applies edited values from a detached Request onto the stored one and
        /// returns the stored, tracked entity.
        /// </summary>
        public async Task<Request> UpdateRequest(Request request)
        {
            // The eight Includes are exactly the related objects that UpdateRequestProperties
            // writes through. If an Include is removed while its copy block remains, the write
            // reaches an object this query did not load.
            Request entity = dbContext.Requests
                .Include(i => i.CategoriaComercialCatastral)
                .Include(i => i.ConstruccionAdicionalCatastral)
                .Include(i => i.ConstruccionProcesoCatastral)
                .Include(i => i.ColoniaComercialCatastral)
                .Include(i => i.ConstruccionAdicional)
                .Include(i => i.ConstruccionProceso)
                .Include(i => i.ColoniaComercial)
                .Include(i => i.CategoriaComercial)
                .FirstOrDefault(r => r.Id == request.Id);
            // The request argument must also carry all eight related objects, because the copy
            // reads through each of them. A matching stored row must exist.
            UpdateRequestProperties(request, entity);
            // Saving writes both the scalar fields and the edited child objects, because all of
            // them were loaded through this context.
            await dbContext.SaveChangesAsync();
            return entity;
        }

        /// <summary>
        /// This method copies values from newValues onto oldValues field by field. Fields not
        /// listed here, such as the owner, the state and the town, keep their stored values. It
        /// only assigns and never saves; saving is left to UpdateRequest.
        /// </summary>
        private void UpdateRequestProperties(Request newValues, Request oldValues)
        {
            // Scalar fields come first and are copied as plain values, including a null from
            // newValues.
            oldValues.PropertyAccount = newValues.PropertyAccount;
            oldValues.Latitude = newValues.Latitude;
            oldValues.Longitude = newValues.Longitude;
            oldValues.LandArea = newValues.LandArea;
            oldValues.ConstructionArea = newValues.ConstructionArea;
            // Only SuburbId among the location references is copied. A Suburb navigation already
            // loaded on oldValues is not reassigned here.
            oldValues.SuburbId = newValues.SuburbId;
            oldValues.BuildingProcessId = newValues.BuildingProcessId;
            oldValues.BuildingStatusId = newValues.BuildingStatusId;
            oldValues.FinishedAdditionalArea = newValues.FinishedAdditionalArea;
            oldValues.FinishedFlown = newValues.FinishedFlown;
            oldValues.FinishedGarage = newValues.FinishedGarage;
            oldValues.FinishedHallway = newValues.FinishedHallway;
            oldValues.FinishedPorch = newValues.FinishedPorch;
            oldValues.FinishedRoofTiles = newValues.FinishedRoofTiles;
            oldValues.FinishedShadeMeshSurface = newValues.FinishedShadeMeshSurface;
            oldValues.FinishedTerrace = newValues.FinishedTerrace;
            oldValues.FinishedUtilityRoom = newValues.FinishedUtilityRoom;
            oldValues.InConstructionAdditionalArea = newValues.InConstructionAdditionalArea;
            oldValues.InConstructionFlown = newValues.InConstructionFlown;
            oldValues.InConstructionGarage = newValues.InConstructionGarage;
            oldValues.InConstructionHallway = newValues.InConstructionHallway;
            oldValues.InConstructionPorch = newValues.InConstructionPorch;
            oldValues.InConstructionRoofTiles = newValues.InConstructionRoofTiles;
            oldValues.InConstructionShadeMeshSurface = newValues.InConstructionShadeMeshSurface;
            oldValues.InConstructionTerrace = newValues.InConstructionTerrace;
            oldValues.InConstructionUtilityRoom = newValues.InConstructionUtilityRoom;
            oldValues.InConstructionProcess = newValues.InConstructionProcess;
            oldValues.DetalleValorPropuesto = newValues.DetalleValorPropuesto;
            oldValues.DetalleValorTerreno = newValues.DetalleValorTerreno;
            oldValues.DetalleValorConstruccion = newValues.DetalleValorConstruccion;
            oldValues.ServiciosBasicos = newValues.ServiciosBasicos;
            // These Id fields are overwritten directly. Their related entities are not loaded by
            // UpdateRequest, so only the key values change.
            oldValues.IdEdadVivienda = newValues.IdEdadVivienda;
            oldValues.IdMantenimiento = newValues.IdMantenimiento;
            oldValues.IdTipoAcabado = newValues.IdTipoAcabado;
            oldValues.IdInstalacionEspecial = newValues.IdInstalacionEspecial;
            oldValues.IdFactorSuperficie = newValues.IdFactorSuperficie;
            oldValues.IdFactorUbicacion = newValues.IdFactorUbicacion;
            oldValues.IdFactorTopografia = newValues.IdFactorTopografia;
            oldValues.IdInfraestructuraServicios = newValues.IdInfraestructuraServicios;
            oldValues.IdFactorTipoTecho = newValues.IdFactorTipoTecho;
            oldValues.IdFactorMaterialConstruccion = newValues.IdFactorMaterialConstruccion;
            oldValues.IdFactorEspecial = newValues.IdFactorEspecial;

            // From here on, values are written into existing child objects, not by swapping in
            // newValues' child instances. Each child therefore keeps its own identity and key.
            oldValues.ConstruccionAdicionalCatastral.PorcheM2 = newValues.ConstruccionAdicionalCatastral.PorcheM2;
            oldValues.ConstruccionAdicionalCatastral.CocheraM2 = newValues.ConstruccionAdicionalCatastral.CocheraM2;
            oldValues.ConstruccionAdicionalCatastral.TerrazaM2 = newValues.ConstruccionAdicionalCatastral.TerrazaM2;
            oldValues.ConstruccionAdicionalCatastral.PasilloM2 = newValues.ConstruccionAdicionalCatastral.PasilloM2;
            oldValues.ConstruccionAdicionalCatastral.UtileriaM2 = newValues.ConstruccionAdicionalCatastral.UtileriaM2;
            oldValues.ConstruccionAdicionalCatastral.VoladosM2 = newValues.ConstruccionAdicionalCatastral.VoladosM2;
            oldValues.ConstruccionAdicionalCatastral.TejabanesM2 = newValues.ConstruccionAdicionalCatastral.TejabanesM2;
            oldValues.ConstruccionAdicionalCatastral.MallasombraM2 = newValues.ConstruccionAdicionalCatastral.MallasombraM2;
            oldValues.ConstruccionAdicionalCatastral.AlbercaM2 = newValues.ConstruccionAdicionalCatastral.AlbercaM2;

            // The in-process block copies the same nine area fields as the additional block above,
            // plus InConstructionProcess.
            oldValues.ConstruccionProcesoCatastral.PorcheM2 = newValues.ConstruccionProcesoCatastral.PorcheM2;
            oldValues.ConstruccionProcesoCatastral.CocheraM2 = newValues.ConstruccionProcesoCatastral.CocheraM2;
            oldValues.ConstruccionProcesoCatastral.TerrazaM2 = newValues.ConstruccionProcesoCatastral.TerrazaM2;
            oldValues.ConstruccionProcesoCatastral.PasilloM2 = newValues.ConstruccionProcesoCatastral.PasilloM2;
            oldValues.ConstruccionProcesoCatastral.UtileriaM2 = newValues.ConstruccionProcesoCatastral.UtileriaM2;
            oldValues.ConstruccionProcesoCatastral.VoladosM2 = newValues.ConstruccionProcesoCatastral.VoladosM2;
            oldValues.ConstruccionProcesoCatastral.TejabanesM2 = newValues.ConstruccionProcesoCatastral.TejabanesM2;
            oldValues.ConstruccionProcesoCatastral.MallasombraM2 = newValues.ConstruccionProcesoCatastral.MallasombraM2;
            oldValues.ConstruccionProcesoCatastral.AlbercaM2 = newValues.ConstruccionProcesoCatastral.AlbercaM2;
            // InConstructionProcess is copied here as well as on the Request itself, so the two
            // stay in sync only when the caller sends matching values.
            oldValues.ConstruccionProcesoCatastral.InConstructionProcess = newValues.ConstruccionProcesoCatastral.InConstructionProcess;

            // The cadastral price blocks copy eight fields each. Their commercial counterparts
            // further down copy twelve.
            oldValues.ColoniaComercialCatastral.PrecioM2Construccion = newValues.ColoniaComercialCatastral.PrecioM2Construccion;
            oldValues.ColoniaComercialCatastral.PrecioM2Terreno = newValues.ColoniaComercialCatastral.PrecioM2Terreno;
            oldValues.ColoniaComercialCatastral.ValorTotalPropiedad = newValues.ColoniaComercialCatastral.ValorTotalPropiedad;
            oldValues.ColoniaComercialCatastral.ValorMinimoRecomendado = newValues.ColoniaComercialCatastral.ValorMinimoRecomendado;
            oldValues.ColoniaComercialCatastral.ValorMaximoRecomendado = newValues.ColoniaComercialCatastral.ValorMaximoRecomendado;
            oldValues.ColoniaComercialCatastral.ValorCasoRenta = newValues.ColoniaComercialCatastral.ValorCasoRenta;
            oldValues.ColoniaComercialCatastral.PrecioM2TerrenoInmueble = newValues.ColoniaComercialCatastral.PrecioM2TerrenoInmueble;
            oldValues.ColoniaComercialCatastral.PrecioM2ConstruccionInmueble = newValues.ColoniaComercialCatastral.PrecioM2ConstruccionInmueble;

            // This block copies the same eight fields as the cadastral colonia block, in the same
            // order.
            oldValues.CategoriaComercialCatastral.PrecioM2Construccion = newValues.CategoriaComercialCatastral.PrecioM2Construccion;
            oldValues.CategoriaComercialCatastral.PrecioM2Terreno = newValues.CategoriaComercialCatastral.PrecioM2Terreno;
            oldValues.CategoriaComercialCatastral.ValorTotalPropiedad = newValues.CategoriaComercialCatastral.ValorTotalPropiedad;
            oldValues.CategoriaComercialCatastral.ValorMinimoRecomendado = newValues.CategoriaComercialCatastral.ValorMinimoRecomendado;
            oldValues.CategoriaComercialCatastral.ValorMaximoRecomendado = newValues.CategoriaComercialCatastral.ValorMaximoRecomendado;
            oldValues.CategoriaComercialCatastral.ValorCasoRenta = newValues.CategoriaComercialCatastral.ValorCasoRenta;
            oldValues.CategoriaComercialCatastral.PrecioM2TerrenoInmueble = newValues.CategoriaComercialCatastral.PrecioM2TerrenoInmueble;
            oldValues.CategoriaComercialCatastral.PrecioM2ConstruccionInmueble = newValues.CategoriaComercialCatastral.PrecioM2ConstruccionInmueble;

            // This non-cadastral block copies the same nine area fields as its cadastral twin,
            // without InConstructionProcess.
            oldValues.ConstruccionAdicional.PorcheM2 = newValues.ConstruccionAdicional.PorcheM2;
            oldValues.ConstruccionAdicional.CocheraM2 = newValues.ConstruccionAdicional.CocheraM2;
            oldValues.ConstruccionAdicional.TerrazaM2 = newValues.ConstruccionAdicional.TerrazaM2;
            oldValues.ConstruccionAdicional.PasilloM2 = newValues.ConstruccionAdicional.PasilloM2;
            oldValues.ConstruccionAdicional.UtileriaM2 = newValues.ConstruccionAdicional.UtileriaM2;
            oldValues.ConstruccionAdicional.VoladosM2 = newValues.ConstruccionAdicional.VoladosM2;
            oldValues.ConstruccionAdicional.TejabanesM2 = newValues.ConstruccionAdicional.TejabanesM2;
            oldValues.ConstruccionAdicional.MallasombraM2 = newValues.ConstruccionAdicional.MallasombraM2;
            oldValues.ConstruccionAdicional.AlbercaM2 = newValues.ConstruccionAdicional.AlbercaM2;

            // This block copies the nine area fields plus InConstructionProcess, matching the
            // cadastral in-process block.
            oldValues.ConstruccionProceso.PorcheM2 = newValues.ConstruccionProceso.PorcheM2;
            oldValues.ConstruccionProceso.CocheraM2 = newValues.ConstruccionProceso.CocheraM2;
            oldValues.ConstruccionProceso.TerrazaM2 = newValues.ConstruccionProceso.TerrazaM2;
            oldValues.ConstruccionProceso.PasilloM2 = newValues.ConstruccionProceso.PasilloM2;
            oldValues.ConstruccionProceso.UtileriaM2 = newValues.ConstruccionProceso.UtileriaM2;
            oldValues.ConstruccionProceso.VoladosM2 = newValues.ConstruccionProceso.VoladosM2;
            oldValues.ConstruccionProceso.TejabanesM2 = newValues.ConstruccionProceso.TejabanesM2;
            oldValues.ConstruccionProceso.MallasombraM2 = newValues.ConstruccionProceso.MallasombraM2;
            oldValues.ConstruccionProceso.AlbercaM2 = newValues.ConstruccionProceso.AlbercaM2;
            oldValues.ConstruccionProceso.InConstructionProcess = newValues.ConstruccionProceso.InConstructionProcess;

            // These first eight fields are the ones the cadastral colonia block also copies.
            oldValues.ColoniaComercial.PrecioM2Construccion = newValues.ColoniaComercial.PrecioM2Construccion;
            oldValues.ColoniaComercial.PrecioM2Terreno = newValues.ColoniaComercial.PrecioM2Terreno;
            oldValues.ColoniaComercial.ValorTotalPropiedad = newValues.ColoniaComercial.ValorTotalPropiedad;
            oldValues.ColoniaComercial.ValorMinimoRecomendado = newValues.ColoniaComercial.ValorMinimoRecomendado;
            oldValues.ColoniaComercial.ValorMaximoRecomendado = newValues.ColoniaComercial.ValorMaximoRecomendado;
            oldValues.ColoniaComercial.ValorCasoRenta = newValues.ColoniaComercial.ValorCasoRenta;
            oldValues.ColoniaComercial.PrecioM2TerrenoInmueble = newValues.ColoniaComercial.PrecioM2TerrenoInmueble;
            oldValues.ColoniaComercial.PrecioM2ConstruccionInmueble = newValues.ColoniaComercial.PrecioM2ConstruccionInmueble;
            // These four fields exist only in the commercial blocks. The cadastral blocks above
            // leave their equivalents untouched.
            oldValues.ColoniaComercial.PrecioMinM2Terreno = newValues.ColoniaComercial.PrecioMinM2Terreno;
            oldValues.ColoniaComercial.PrecioMaxM2Terreno = newValues.ColoniaComercial.PrecioMaxM2Terreno;
            oldValues.ColoniaComercial.PrecioM2ConstruccionInmuebleTotal = newValues.ColoniaComercial.PrecioM2ConstruccionInmuebleTotal;
            oldValues.ColoniaComercial.PromedioM2Terreno = newValues.ColoniaComercial.PromedioM2Terreno;

            // This block repeats the colonia commercial block's twelve fields, in the same order.
            oldValues.CategoriaComercial.PrecioM2Construccion = newValues.CategoriaComercial.PrecioM2Construccion;
            oldValues.CategoriaComercial.PrecioM2Terreno = newValues.CategoriaComercial.PrecioM2Terreno;
            oldValues.CategoriaComercial.ValorTotalPropiedad = newValues.CategoriaComercial.ValorTotalPropiedad;
            oldValues.CategoriaComercial.ValorMinimoRecomendado = newValues.CategoriaComercial.ValorMinimoRecomendado;
            oldValues.CategoriaComercial.ValorMaximoRecomendado = newValues.CategoriaComercial.ValorMaximoRecomendado;
            oldValues.CategoriaComercial.ValorCasoRenta = newValues.CategoriaComercial.ValorCasoRenta;
            oldValues.CategoriaComercial.PrecioM2TerrenoInmueble = newValues.CategoriaComercial.PrecioM2TerrenoInmueble;
            oldValues.CategoriaComercial.PrecioM2ConstruccionInmueble = newValues.CategoriaComercial.PrecioM2ConstruccionInmueble;
            // These last four fields are copied only for the commercial category, matching the
            // four extra colonia fields.
            oldValues.CategoriaComercial.PrecioMinM2Terreno = newValues.CategoriaComercial.PrecioMinM2Terreno;
            oldValues.CategoriaComercial.PrecioMaxM2Terreno = newValues.CategoriaComercial.PrecioMaxM2Terreno;
            oldValues.CategoriaComercial.PrecioM2ConstruccionInmuebleTotal = newValues.CategoriaComercial.PrecioM2ConstruccionInmuebleTotal;
            oldValues.CategoriaComercial.PromedioM2Terreno = newValues.CategoriaComercial.PromedioM2Terreno;
        }

    }
}
