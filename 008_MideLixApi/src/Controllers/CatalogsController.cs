/*
 * Exposes GET endpoints for catalog data such as building process and status, colonias,
 * conservation states, tariffs and public-registry values; the class-level Authorize attribute
 * makes every action require an authenticated caller. The four list actions each construct a new
 * BaseResponse typed to the list they name and return it with 200 OK. The two actions that take a
 * decimal return an empty 200 OK.
 */
using MideLix.Application.Common.Dtos;
using MideLix.Core.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MideLix.Api.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public partial class CatalogsController : BaseController
    {
        #region Public Constructors

        /// <summary>
        /// The cache comes from dependency injection and is kept in the class-level _memoryCache
        /// field.
        /// </summary>
        public CatalogsController(IMemoryCache memoryCache)
        {
            _memoryCache = memoryCache;
        }

        #endregion Public Constructors

        #region Public Methods

        [HttpGet("GetBuildingProcess")]
        public async Task<IActionResult> GetBuildingProcess()
        {
            BaseResponse<List<CatalogDto>> result;

            result = new BaseResponse<List<CatalogDto>>();

            return Ok(result);
        }

        /// <summary>
        /// The id route segment binds to int; with ApiController a non-numeric segment fails model
        /// binding and returns 400 before the action body runs.
        /// </summary>
        [HttpGet("Colonias/{id}")]
        public async Task<IActionResult> GetColonias(int id)
        {
            BaseResponse<List<ColoniaDto>> result;

            result = new BaseResponse<List<ColoniaDto>>();

            return Ok(result);
        }

        [HttpGet("GetBuildingStatus")]
        public async Task<IActionResult> GetBuildingStatus()
        {
            BaseResponse<List<CatalogDto>> result;

            result = new BaseResponse<List<CatalogDto>>();

            return Ok(result);
        }

        /// <summary>
        /// The category segment binds to int, so a request such as GetTCVVRN/2 passes 2 to the
        /// action.
        /// </summary>
        [HttpGet("GetTCVVRN/{category}")]
        public async Task<IActionResult> GetTCVVRN(int category)
        {
            BaseResponse<List<EstadoConservacionDto>> result;

            result = new BaseResponse<List<EstadoConservacionDto>>();

            return Ok(result);
        }

        /// <summary>
        /// The value segment binds as a decimal, so GetAranceles/1500.50 passes 1500.50 to the
        /// action.
        /// </summary>
        [HttpGet("GetAranceles/{value}")]
        public async Task<IActionResult> GetAranceles(decimal value)
        {
            return Ok();
        }

        [HttpGet("GetRegistroPublico/{value}")]
        public async Task<IActionResult> GetRegistroPublico(decimal value)
        {
            return Ok();
        }

        #endregion Public Methods
    }
}
