/*
 * Carries the user's string Id and the new Password for the password update handler.
 */
using MideLix.Application.Dtos;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class UpdateUserPasswordCommand : IRequest<UserDto>
    {
        public string Id { get; set; }
        public string Password { get; set; }
    }
}
