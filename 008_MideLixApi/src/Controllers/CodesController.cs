/*
 * Handles code records by turning each request into a mediator query or command, awaiting
 * Sender.Send and returning the handler's result in 200 OK. The class requires an authenticated
 * caller. Listing all codes and creating, updating or deleting one also require the Admin role.
 * Active codes and a single code by id are open to any signed-in user. Update checks the route id
 * against the body before anything is sent.
 */
using MideLix.Application.Data.Code.Commands;
using MideLix.Application.Data.Code.Queries;
using MideLix.Application.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MideLix.Api.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class CodesController : BaseController
    {
        #region Public Methods

        [HttpGet]
        [Authorize(Roles = "Admin")]
        [ProducesResponseType(200, Type = typeof(List<CodeDto>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(403)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetCodes()
        {
            var codes = await Sender.Send(new GetCodesQuery());
            return Ok(codes);
        }

        [HttpGet("Actives")]
        public async Task<IActionResult> GetActiveCodes()
        {
            var code = await Sender.Send(new GetActiveCodesQuery());
            return Ok(code);
        }

        /// <summary>
        /// Routing ranks the literal Actives segment above this parameter, so Codes/Actives reaches
        /// GetActiveCodes and not this action.
        /// </summary>
        [HttpGet("{id}")]
        public async Task<IActionResult> GetCodeById(int id)
        {
            var code = await Sender.Send(new GetCodeQuery(id));
            return Ok(code);
        }

        [Authorize(Roles = "Admin")]
        [HttpPost]
        public async Task<IActionResult> CreateCode(CreateCodeCommand command)
        {
            // ApiController infers that the command binds from the request body.
            var code = await Sender.Send(command);
            return Ok(code);
        }

        [Authorize(Roles = "Admin")]
        [HttpPut("{id}")]
        [ProducesResponseType(200, Type = typeof(Application.Data.Code.Commands.UpdateCodeCommand))]
        [ProducesResponseType(401)]
        [ProducesResponseType(403)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> UpdateCode(int id, [FromBody] Application.Data.Code.Commands.UpdateCodeCommand command)
        {
            // A PUT to Codes/5 whose body carries Id 7 returns 400 and never reaches the handler,
            // so one record cannot be edited through another record's URL.
            if (id != command.Id)
            {
                return BadRequest();
            }

            var code = await Sender.Send(command);
            return Ok(code);
        }

        [Authorize(Roles = "Admin")]
        [HttpDelete("{id}")]
        public async Task<IActionResult> DeleteCode(int id)
        {
            // Whatever the delete handler returns is discarded; the caller gets an empty 200.
            await Sender.Send(new DeleteCodeCommand(id));
            return Ok();
        }

        #endregion Public Methods
    }
}
