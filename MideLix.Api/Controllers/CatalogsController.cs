/*
 * Serves lookup lists and fee lookups over HTTP GET. Each action sends a query object through the
 * inherited Sender and wraps the result in a 200 response. Three actions (building process,
 * colonias by id, TCVVRN by category) first check the injected IMemoryCache under a key made from
 * the action name plus any route value. On a miss they run the query and store the result with no
 * expiry options, so the entry stays until the cache evicts it. All other actions run their query
 * on every request.
 */
using MideLix.Application.Data.Catalogs.Queries;
using MideLix.Application.Dtos;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;

namespace MideLix.Api.Controllers;

/// <summary>
/// Class-level [Authorize] applies to every action below, so each endpoint needs an authenticated
/// caller.
/// </summary>
[Authorize]
[Route("api/[controller]")]
[ApiController]
public class CatalogsController : BaseController {
    /// <summary>
    /// One in-process cache whose entries are seen by every request this process serves.
    /// </summary>
    private readonly IMemoryCache memoryCache;

    public CatalogsController(IMemoryCache memoryCache) {
        this.memoryCache = memoryCache;
    }

    [HttpGet("GetBuildingProcess")]
    public async Task<IActionResult> GetBuildingProcess() {

        var key = "GetBuildingProcess";
        // A stored null also counts as a hit here: the generic TryGetValue returns true with a
        // null result, so a null result from the query is served from cache on later calls too.
        if (memoryCache.TryGetValue(key, out List<SelectDto>? result))
            return Ok(result);

        result = await Sender.Send(new GetBuildingProcessQuery());
        // Set without entry options gives no expiration, so changes to the underlying data are not
        // picked up until the entry is evicted or the process restarts.
        memoryCache.Set(key, result);

        return Ok(result);
    }

    [HttpGet("Colonias/{id}")]
    public async Task<IActionResult> GetColonias(int id) {
        // The id is part of the key so each value gets its own entry: id 5 is stored under
        // "GetColonias-5" and id 6 under "GetColonias-6". Using nameof keeps the prefix tied to
        // the method name.
        var key = $"{nameof(GetColonias)}-{id}";
        if (memoryCache.TryGetValue(key, out List<SelectDto>? result))
            return Ok(result);

        result = await Sender.Send(new GetColoniasByIdQuery() { Id = id });
        memoryCache.Set(key, result);

        return Ok(result);
    }

    [HttpGet("GetBuildingStatus")]
    public async Task<IActionResult> GetBuildingStatus() {

        var key = "GetBuildingStatus";
        if (memoryCache.TryGetValue(key, out List<SelectDto>? result))
            return Ok(result);

        result = await Sender.Send(new GetBuildingStatusQuery());

        memoryCache.Set(key, result);
        return Ok(result);
    }

    [HttpGet("GetTCVVRN/{category}")]
    public async Task<IActionResult> GetTCVVRN(int category) {
        // Same per-value scheme as GetColonias, e.g. category 2 maps to "GetTCVVRN-2". The stored
        // type is TCVVRNDto, and a lookup asking for another type under this key reports a miss.
        var key = $"{nameof(GetTCVVRN)}-{category}";
        if (memoryCache.TryGetValue(key, out TCVVRNDto? result))
            return Ok(result);

        result = await Sender.Send(new GetTCVVRNByCategoryQuery() { Category = category });

        memoryCache.Set(key, result);

        return Ok(result);
    }

    [HttpGet("GetAranceles/{value}")]
    public async Task<IActionResult> GetAranceles(decimal value) {

        // Not cached, so the query runs on every call with the route decimal as Value. A segment
        // that does not parse as a decimal fails model binding, and [ApiController] answers 400
        // before this body runs.
        ArancelRegistroDto? result = await Sender.Send(new GetArancelNotarioByValueQuery() { Value = value });

        return Ok(result);
    }

    [HttpGet("GetRegistroPublico/{value}")]
    public async Task<IActionResult> GetRegistroPublico(decimal value) {

        // Same shape as GetAranceles but with a different query; both return an
        // ArancelRegistroDto.
        ArancelRegistroDto? result = await Sender.Send(new GetRegistroPublicoByValueQuery() { Value = value });

        return Ok(result);
    }

    [HttpGet("GetEdadVivienda")]
    public async Task<IActionResult> GetEdadVivienda() {

        // This action and all that follow fetch their list fresh on each request, unlike the three
        // cached lookups above.
        List<SelectDto>? result = await Sender.Send(new GetEdadViviendaQuery());
        return Ok(result);
    }

    [HttpGet("GetTipoAcabado")]
    public async Task<IActionResult> GetTipoAcabado() {

        List<SelectDto>? result = await Sender.Send(new GetTipoAcabadoQuery());
        return Ok(result);
    }

    [HttpGet("GetMantenimiento")]
    public async Task<IActionResult> GetMantenimiento() {

        List<SelectDto>? result = await Sender.Send(new GetMantenimientoQuery());
        return Ok(result);
    }

    [HttpGet("GetInstalacionEspecial")]
    public async Task<IActionResult> GetInstalacionEspecial() {

        List<SelectDto>? result = await Sender.Send(new GetInstalacionEspecialQuery());
        return Ok(result);
    }

    [HttpGet("GetFactorTopografia")]
    public async Task<IActionResult> GetFactorTopografia() {

        List<SelectDto>? result = await Sender.Send(new GetFactorTopografiaQuery());
        return Ok(result);
    }

    [HttpGet("GetCondicionTopografica")]
    public async Task<IActionResult> GetCondicionTopografica() {

        List<SelectDto>? result = await Sender.Send(new GetCondicionTopograficaQuery());
        return Ok(result);
    }

    [HttpGet("GetFactorUbicacion")]
    public async Task<IActionResult> GetFactorUbicacion() {

        List<SelectDto>? result = await Sender.Send(new GetFactorUbicacionQuery());
        return Ok(result);
    }

    [HttpGet("GetFactorSuperficie")]
    public async Task<IActionResult> GetFactorSuperficie() {

        List<SelectDto>? result = await Sender.Send(new GetFactorSuperficieQuery());
        return Ok(result);
    }

    [HttpGet("GetInfraestructuraServicios")]
    public async Task<IActionResult> GetInfraestructuraServicios() {

        List<SelectDto>? result = await Sender.Send(new GetInfraestructuraServiciosQuery());
        return Ok(result);
    }

    [HttpGet("GetFactorTipoTecho")]
    public async Task<IActionResult> GetFactorTipoTecho() {

        List<SelectDto>? result = await Sender.Send(new GetFactorTipoTechoQuery());
        return Ok(result);
    }

    [HttpGet("GetFactorEspecial")]
    public async Task<IActionResult> GetFactorEspecial() {

        List<SelectDto>? result = await Sender.Send(new GetFactorEspecialQuery());
        return Ok(result);
    }

    [HttpGet("GetFactorMaterialConstruccion")]
    public async Task<IActionResult> GetFactorMaterialConstruccion() {

        List<SelectDto>? result = await Sender.Send(new GetFactorMaterialConstruccionQuery());
        return Ok(result);
    }

    [HttpGet("GetTipoPlan")]
    public async Task<IActionResult> GetTipoPlan() {
        List<SelectDto>? result = await Sender.Send(new GetTipoPlanQuery());
        return Ok(result);
    }

    [HttpGet("GetTipoConsulta")]
    public async Task<IActionResult> GetTipoConsulta() {

        List<SelectDto>? result = await Sender.Send(new GetTipoConsultaQuery());
        return Ok(result);
    }

    [HttpGet("GetMotivoConsulta")]
    public async Task<IActionResult> GetMotivoConsulta() {

        List<SelectDto>? result = await Sender.Send(new GetMotivoConsultaQuery());
        return Ok(result);
    }
}
