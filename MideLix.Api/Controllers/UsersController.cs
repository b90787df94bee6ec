using MideLix.Application.Data.User.Commands;
using MideLix.Application.Data.User.Notification;
using MideLix.Application.Data.User.Queries;
using MideLix.Application.Dtos;
using MideLix.Application.Models;
using MideLix.Core.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using System;
using System.Threading.Tasks;

namespace MideLix.Api.Controllers
{
    /// <summary>
    /// Controlador de usuarios
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class UsersController : BaseController
    {
        private readonly IOptions<MideLix.Api.Infrastructure.Settings> settings;

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="settings">Configuraciones de la aplicación</param>
        public UsersController(IOptions<MideLix.Api.Infrastructure.Settings> settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Consultar datos del los usaurios
        /// </summary>
        /// <returns>Datos de los usuarios</returns>
        [Authorize(Roles = "Admin")]
        [HttpGet]
        public async Task<IActionResult> GetUsers()
        {
            var result = await Sender.Send(new GetUsersQuery());
            return Ok(result);
        }

        /// <summary>
        /// Consultar datos del usuario por id
        /// </summary>
        /// <param name="id">Id del usuario</param>
        /// <returns>Datos del usuario</returns>
        [HttpGet("{id}")]
        public async Task<IActionResult> GetUserById(string id)
        {
            var result = await Sender.Send(new GetUserByIdQuery() { Id = id });
            return Ok(result);
        }

        /// <summary>
        /// Consultar dato del usaurio por récord Email
        /// </summary>
        /// <param name="email">Correo electrónico del usuario</param>
        /// <returns>Datos del usuario</returns>
        [HttpGet("email/{email}")]
        public async Task<IActionResult> GetUserByEmail(string email)
        {
            var result = await Sender.Send(new GetUserByEmailQuery() { Email = email });
            return Ok(result);
        }

        /// <summary>
        /// Crear usuario
        /// </summary>
        /// <param name="command">Datos del usaurio</param>
        /// <returns>Datos del usuario creado</returns>
        [Authorize(Roles = "Admin")]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] CreateUserCommand command)
        {
            var result = await Sender.Send(command);
            if (result == null) return BadRequest();

            await this.Sender.Publish(new NewUserNotification()
            {
                UserId = result.Id.ToString(),
                Url = settings.Value.AuthorityUrl,
                AppName = settings.Value.AppName

            });
            return Ok();
        }

        /// <summary>
        /// Actualizar datos del usuario
        /// </summary>
        /// <param name="id">Id del usuario a actualizar</param>
        /// <param name="command">Datos del usuario a actualizar</param>
        /// <returns>Datos del usuario actualizado</returns>
        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateUser(string id, [FromBody] UpdateUserCommand command)
        {
            if (!User.IsInRole("Admin") && !IsCaller(id)) return Forbid();
            command.Id = id;
            if (command.OnlyPassword) command.Password = settings.Value.DefaultPassword;
            var result = await Sender.Send(command);
            return Ok(result);
        }

        /// <summary>
        /// Eliminar un usuario
        /// </summary>
        /// <param name="id">Id del usuario a eliminar</param>
        /// <returns>Valor booleano si la operación fue exitosa.</returns>
        [Authorize(Roles = "Admin")]
        [HttpDelete("{id}")]
        public async Task<IActionResult> DeleteUser(string id)
        {
            var result = await Sender.Send(new DeleteUserCommand() { Id = id });
            return Ok(result);
        }

        /// <summary>
        /// Activar un usruario
        /// </summary>
        /// <param name="id">Id del usuario a activar</param>
        /// <returns>Valor booleano si la operación fue existosa</returns>
        [Authorize(Roles = "Admin")]
        [HttpPut("Activate/{id}")]
        public async Task<IActionResult> ActivateUser(string id)
        {
            var result = await Sender.Send(new ActivateUserCommand() { Id = id });
            return Ok(result);
        }

        /// <summary>
        /// Desbloquear un usruario
        /// </summary>
        /// <param name="id">Id del usuario a activar</param>
        /// <returns>Valor booleano si la operación fue existosa</returns>
        [Authorize(Roles = "Admin")]
        [HttpPut("Unblock/{id}")]
        public async Task<IActionResult> UnblockUser(string id)
        {
            var result = await Sender.Send(new UnblockUserCommand() { Id = id });
            return Ok(result);
        }

        /// <summary>
        /// Confirmar suscripción de un usaurio
        /// </summary>
        /// <param name="id">Id del usuario a confirmar</param>
        /// <returns>Valor booleano si la operación fue existosa</returns>
        [HttpPut("Confirm/{id}")]
        public async Task<IActionResult> ConfirmUser(string id)
        {
            var result = await Sender.Send(new ConfirmUserCommand() { Id = id });
            return Ok(result);
        }

        /// <summary>
        /// Actualizar contraseña de usaur¿io
        /// </summary>
        /// <param name="id">Id del usaruio a actualizar</param>
        /// <param name="userPassword">Constraseña del usaurio a actualizar</param>
        /// <returns>Datos del usuario a actualizar</returns>
        [HttpPost("{id}/Password")]
        public async Task<IActionResult> Password(string id, [FromBody] MideLix.Application.Dtos.UserPassword userPassword)
        {
            if (!User.IsInRole("Admin") && !IsCaller(id)) return Forbid();
            var result = await Sender.Send(new UpdateUserPasswordCommand() { Id = id, Password = userPassword.password });
            return Ok(result);
        }

        /// <summary>
        /// Consulta o genera un token para  la verificación de identidad
        /// </summary>
        /// <param name="request">Datos del usuario a consultar</param>
        /// <returns>Datos del token</returns>
        [HttpPost("GetSmsToken")]
        [ProducesResponseType(typeof(UserSmsToken), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        public async Task<IActionResult> GetSmsToken(UserSmsRequest request)
        {
            if (string.IsNullOrEmpty(request.email)) return BadRequest();
            var result = await Sender.Send(new UserSmsCommand() { Email = request.email });
            return Ok(result);
        }
    }
}
