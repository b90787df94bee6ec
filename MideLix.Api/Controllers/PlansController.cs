/*
 * Manages the plan catalog and its two lookup catalogs, TipoPlan and TipoConsulta, by turning each
 * HTTP call into a command or query sent through Sender. Reads are open to any authenticated user.
 * Every create, update and delete also requires the Admin role on top of the class-level
 * Authorize. Each lookup catalog uses one Handle command for create, update and delete, and its
 * by-id read reuses the list query filtered by Id.
 */
using MideLix.Application.Data.Catalogs.Plans.Commands;
using MideLix.Application.Data.Catalogs.Plans.Queries;
using MideLix.Application.Data.Catalogs.Queries;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace MideLix.Api.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class PlansController : BaseController
    {
        [HttpGet]
        public async Task<IActionResult> GetPlans()
        {
            var plans = await Sender.Send(new GetPlansQuery());

            return Ok(plans);
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> GetPlanById(int id)
        {
            var plan = await Sender.Send(new GetPlanByIdQuery()
            {
                Id = id
            });

            return Ok(plan);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> CreatePlan(CreatePlanCommand command)
        {
            var plan = await Sender.Send(command);

            return Ok(plan);
        }

        [HttpPut("{id}")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> UpdatePlan(int id, [FromBody] UpdatePlanCommand command)
        {
            // The route id overwrites any Id in the body, so the URL alone picks which plan is
            // changed.
            command.Id = id;
            var plan = await Sender.Send(command);

            return Ok(plan);
        }

        [HttpDelete("{id}")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> DeletePlan(int id)
        {
            // Plans, unlike the lookup catalogs, use a dedicated DeletePlanCommand.
            var plan = await Sender.Send(new DeletePlanCommand()
            {
                Id = id
            });

            return Ok(plan);
        }

        /// <summary>
        /// Create, update and delete of TipoPlan all send HandleTipoPlanCommand. Only the fields
        /// set here differ: no route Id on create, a route Id on update, and Id plus Deleted = true
        /// on delete.
        /// </summary>
        [HttpPost("TipoPlan/")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> CreateTipoPlan(HandleTipoPlanCommand command)
        {
            var tipoPlan = await Sender.Send(command);

            return Ok(tipoPlan);
        }

        [HttpPut("TipoPlan/{id}")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> UpdateTipoPlan(HandleTipoPlanCommand command, int id)
        {
            // As with plans, the route id replaces any Id sent in the body.
            command.Id = id;
            var tipoPlan = await Sender.Send(command);

            return Ok(tipoPlan);
        }

        /// <summary>
        /// TipoConsulta follows the same single-command pattern as TipoPlan.
        /// </summary>
        [HttpPost("TipoConsulta/")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> CreateTipoConsulta(HandleTipoConsultaCommand command)
        {
            var tipoConsulta = await Sender.Send(command);

            return Ok(tipoConsulta);
        }

        [HttpPut("TipoConsulta/{id}")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> UpdateTipoConsulta(HandleTipoConsultaCommand command, int id)
        {
            command.Id = id;
            var tipoConsulta = await Sender.Send(command);

            return Ok(tipoConsulta);
        }

        [HttpGet("TipoPlan/")]
        public async Task<IActionResult> GetTipoPlan()
        {
            var tipoPlan = await Sender.Send(new GetTipoPlanDtoQuery());

            return Ok(tipoPlan);
        }

        [HttpGet("TipoConsulta/")]
        public async Task<IActionResult> GetTipoConsulta()
        {
            var tipoConsulta = await Sender.Send(new GetTipoConsultaDtoQuery());

            return Ok(tipoConsulta);
        }

        [HttpGet("TipoPlan/{id}")]
        public async Task<IActionResult> GetTipoPlanById(int id)
        {
            // There is no separate by-id query: the list query is sent with Id set, and the first
            // element of its result is returned.
            var tipoPlan = await Sender.Send(new GetTipoPlanDtoQuery()
            {
                Id = id
            });

            return Ok(tipoPlan[0]);
        }

        [HttpGet("TipoConsulta/{id}")]
        public async Task<IActionResult> GetTipoConsultaById(int id)
        {
            var tipoConsulta = await Sender.Send(new GetTipoConsultaDtoQuery()
            {
                Id = id
            });

            return Ok(tipoConsulta[0]);
        }

        [Authorize(Roles = "Admin")]
        [HttpDelete("TipoConsulta/{id}")]
        public async Task<IActionResult> DeleteTipoConsulta(int id)
        {
            // Deletion is a HandleTipoConsultaCommand with Deleted set to true, not a dedicated
            // delete command.
            var tipoConsulta = await Sender.Send(new HandleTipoConsultaCommand()
            {
                Id = id,
                Deleted = true
            });

            return Ok(tipoConsulta);
        }

        [Authorize(Roles = "Admin")]
        [HttpDelete("TipoPlan/{id}")]
        public async Task<IActionResult> DeleteTipoPlan(int id)
        {
            // TipoPlan uses the same delete pattern: Id plus Deleted = true.
            var tipoPlan = await Sender.Send(new HandleTipoPlanCommand()
            {
                Id = id,
                Deleted = true
            });

            return Ok(tipoPlan);
        }
    }
}
