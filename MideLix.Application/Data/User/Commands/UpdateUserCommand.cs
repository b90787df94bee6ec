/*
 * Holds the fields for editing a user account, or only its password when OnlyPassword is set.
 */
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class UpdateUserCommand : IRequest<UserDto>
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// The handler takes both the entity's UserName and its Email from Correo.
        /// </summary>
        public string Correo { get; set; }
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public string Password { get; set; }
        public string Role { get; set; }
        public string PhoneNumber { get; set; }
        public string Company { get; set; }
        /// <summary>
        /// When this is true, the handler also emails the new password to the user after the
        /// update.
        /// </summary>
        public bool OnlyPassword { get; set; }
        public int ViewType { get; set; }
    }
}
