/*
 * Serves country, state and city lists for cascading location pickers. Each endpoint checks an
 * in-process memory cache first, and on a miss it sends a query through Sender and caches the
 * result. Keys include the parent id, so each country's states and each state's cities are cached
 * separately. No expiration options are passed to Set, so an entry stays until the cache evicts
 * it.
 */
using MideLix.Application.Data.Location;
using MideLix.Application.Dtos;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;

namespace MideLix.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class LocationsController : BaseController
    {
        private readonly IMemoryCache memoryCache;

        public LocationsController(IMemoryCache memoryCache)
        {
            this.memoryCache = memoryCache;
        }

        [HttpGet("Paises")]
        public async Task<IActionResult> Paises()
        {
            string cacheKey = "Paises";

            // A hit returns the cached list and skips the query.
            if (memoryCache.TryGetValue(cacheKey, out List<PaisDto> data))
                return Ok(data);

            data = await Sender.Send(new GetPaisesQuery());

            memoryCache.Set(cacheKey, data);

            return Ok(data);
        }

        [HttpGet("Estados/{paisId}")]
        public async Task<IActionResult> Estados(int paisId)
        {
            // The key carries the country id, e.g. paisId 5 gives "Estados_5", so lists for
            // different countries never overwrite each other.
            string cacheKey = $"Estados_{paisId}";

            if (memoryCache.TryGetValue(cacheKey, out List<EstadoDto> data))
                return Ok(data);

            data = await Sender.Send(new GetEstadosQuery()
            {
                PaisId = paisId
            });

            memoryCache.Set(cacheKey, data);

            return Ok(data);
        }

        [HttpGet("Ciudades/{estadoId}")]
        public async Task<IActionResult> Ciudades(int estadoId)
        {
            string cacheKey = $"Ciudades_{estadoId}";

            if(memoryCache.TryGetValue(cacheKey, out List<CiudadDto> data)) 
                return Ok(data);

            data = await Sender.Send(new GetCiudadesQuery()
            {
                EstadoId = estadoId
            });

            memoryCache.Set(cacheKey, data);

            return Ok(data);
        }
    }
}
