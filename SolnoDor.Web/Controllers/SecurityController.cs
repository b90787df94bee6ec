/*
 * At GET api/Security, returns to an authorized caller the access token stored in its
 * authentication session, or null when no such token was saved.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using System.Net.Http;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authentication;
using System;

namespace SolnoDor.Web.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SecurityController : ControllerBase
    {
        [HttpGet]
        public async Task<ActionResult<string>> GetToken()
        {
            return await HttpContext.GetTokenAsync("access_token");
        }
    }
}
