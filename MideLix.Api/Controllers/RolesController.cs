using MideLix.Application.Data.Role.Queries;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace MideLix.Api.Controllers
{
    /// <summary>
    /// Controlador de roles
    /// </summary>

    [Authorize(Roles = "Admin")]
    [Route("api/[controller]")]
    [ApiController]
    public class RolesController : BaseController
    {
        /// <summary>
        /// Consulta los roles de usaurio
        /// </summary>
        /// <returns>Lista de roles</returns>
        [HttpGet]
        public async Task<IActionResult> GetRoles()
        {
            // Only callers in the Admin role reach this, because of the class-level Authorize
            // attribute.
            var result = await Sender.Send(new GetRolesQuery());
            // An empty role list still returns 200 OK, never 404.
            return Ok(result);
        }
    }
}
