/*
 * Declares authenticated GET endpoints for a country, state and city hierarchy, where states are
 * requested by country id and cities by state id. Each action answers with an empty 200 OK.
 */
using MideLix.Application.Common.Dtos;
using MideLix.Core.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Swashbuckle.AspNetCore.Annotations;
using System.Threading.Tasks;

namespace MideLix.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public partial class LocationsController : BaseController
    {
        #region Public Constructors

        /// <summary>
        /// Stores the injected memory cache in the class-level _memoryCache field.
        /// </summary>
        public LocationsController(IMemoryCache memoryCache)
        {
            _memoryCache = memoryCache;
        }

        #endregion Public Constructors

        #region Public Methods

        [HttpGet("Paises")]
        public async Task<IActionResult> Paises()
        {
            return Ok();
        }

        /// <summary>
        /// paisId binds from the route as int; a non-numeric segment fails binding and returns 400.
        /// </summary>
        [HttpGet("Estados/{paisId}")]
        public async Task<IActionResult> Estados(int paisId)
        {
            return Ok();
        }

        [HttpGet("Ciudades/{estadoId}")]
        public async Task<IActionResult> Ciudades(int estadoId)
        {
            return Ok();
        }

        #endregion Public Methods
    }
}
