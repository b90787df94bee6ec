using MideLix.Application.Data.Request.Commands;
using MideLix.Application.Data.Request.Queries;
using MideLix.Application.Data.User.Commands;
using MideLix.Core.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MideLix.Api.Controllers
{
    /// <summary>
    /// Controlador de solicitudes
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class RequestsController : BaseController
    {
        private readonly UserManager<User> userManager;

        /// <summary>
        /// Constructor de clase
        /// </summary>
        /// <param name="userManager">Administrador de usuarios</param>
        public RequestsController(UserManager<User> userManager)
        {
            this.userManager = userManager;
        }

        /// <summary>
        /// Crear una nueva solicitud
        /// </summary>
        /// <param name="command">Datos de la solicitud a crear</param>
        /// <returns>Resultado exitoso o excepción</returns>
        [HttpPost]
        public async Task<IActionResult> CreateRequest(CreateRequestCommand command)
        {
            var result = await Sender.Send(command);
            if (result != null && HttpContext.User.IsInRole("Cliente")) await Sender.Send(new UpdateUserCertificatesCommand() { UserId = command.User });
            return Ok(result);
        }

        /// <summary>
        /// Actualizar una solicitud
        /// </summary>
        /// <param name="id">Id de la soliciitud a actualizar</param>
        /// <param name="command">Datos de la solicitud.</param>
        /// <returns>Datos de la solicitud actualizada</returns>
        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateRequest(int id, [FromBody] UpdateRequestCommand command)
        {
            if (!HttpContext.User.IsInRole("Admin") && !IsCaller((await Sender.Send(new GetRequestByIdQuery() { Id = id }))?.User?.Id.ToString())) return Forbid();
            command.Id = id;
            var result = await Sender.Send(command);
            return Ok(result);
        }

        /// <summary>
        /// Consilta todas las solicitudes
        /// </summary>
        /// <returns>Lista de solicitudes</returns>
        [HttpGet]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> GetAll()
        {
            var result = await Sender.Send(new GetAllRequestQuery());
            return Ok(result);
        }

        /// <summary>
        /// Consulta los datos de una solicitud
        /// </summary>
        /// <param name="id">Id de la solicitud a consultar</param>
        /// <returns>Datos de la solicitud</returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> GetById(int id)
        {
            var result = await Sender.Send(new GetRequestByIdQuery() { Id = id });
            return Ok(result);
        }

        /// <summary>
        /// Consulta las solicitudes de un usuario
        /// </summary>
        /// <param name="id">Id del usuario</param>
        /// <returns>Lista de solicitudes</returns>
        [HttpGet("/api/Requests/User/{id}")]
        public async Task<IActionResult> GetByUser(string id)
        {
            List<MideLix.Application.Dtos.RequestDto> result = null;

            if (HttpContext.User.IsInRole("Admin")) result = await Sender.Send(new GetAllRequestQuery());
            else
            {
                if (string.IsNullOrEmpty(id)) id = userManager.GetUserId(HttpContext.User);
                if (!IsCaller(id)) return Forbid();
                result = await Sender.Send(new GetRequestByUserQuery() { UserId = id });
            }
            return Ok(result);
        }

        /// <summary>
        /// Consulta los motivos de consulta
        /// </summary>
        /// <returns>Lista de motivos consulta</returns>
        [HttpGet("/api/Requests/MotivosConsulta")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> GetAllMotivoConsulta()
        {
            var result = await Sender.Send(new GetAllMotivoConsultaQuery());
            return Ok(result);
        }

        /// <summary>
        /// Consulta los datos de un motivo consulta
        /// </summary>
        /// <param name="id">Id del motivo consulta</param>
        /// <returns>Datos de un motivo ocnsulta</returns>
        [HttpGet("/api/Requests/MotivosConsulta/{id}")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> GetMotivoConsulta(int id)
        {
            var result = await Sender.Send(new GetAllMotivoConsultaQuery() { Id = id });
            return Ok(result[0]);
        }

        /// <summary>
        /// Crear motivo consultas
        /// </summary>
        /// <param name="command">Datos del motivo consulta</param>
        /// <returns>Datos del motivo consulta creado</returns>
        [HttpPost("/api/Requests/MotivosConsulta")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> CreateMotivoConsulta(CreateMotivoConsultaCommand command)
        {
            var result = await Sender.Send(command);
            return Ok(result);
        }

        /// <summary>
        /// Actualizar un motivo de consulta
        /// </summary>
        /// <param name="id">Id del motivo consulta a actualizar</param>
        /// <param name="command">Datos del motivo consutla a actualizar</param>
        /// <returns>Datos de motivo consulta actualizado</returns>
        [HttpPut("/api/Requests/MotivosConsulta/{id}")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> UpdateMotivoConsulta(int id, [FromBody] UpdateMotivoConsultaCommand command)
        {
            command.Id = id;
            var result = await Sender.Send(command);
            return Ok(result);
        }

        /// <summary>
        /// Eliminar un motivo de consulta
        /// </summary>
        /// <param name="id">Id del motivo consulta</param>
        /// <returns>Valor booleano si la oparación fue exitosa.</returns>
        [Authorize(Roles = "Admin")]
        [HttpDelete("/api/Requests/MotivosConsulta/{id}")]
        public async Task<IActionResult> DeleteMotivoConsulta(int id)
        {
            var result = await Sender.Send(new DeleteMotivoConsultaCommand() { Id = id });
            return Ok(result);
        }

        /// <summary>
        /// Asignar el propietario de una solicitud
        /// </summary>
        /// <param name="command">Datos de la asignación</param>
        /// <returns>Valor booleano si la operación fue exitosa</returns>
        [HttpPut("/api/Requests/AssignOwner")]
        [Authorize(Roles = "Admin")]
        public async Task<IActionResult> UpdateRequestOwner(UpdateRequestOwnerCommand command)
        {
            var result = await Sender.Send(command);
            return Ok(result);
        }

    }
}
