/*
 * Identifies by Email the user whose SMS token the handler retrieves.
 */
using MideLix.Application.Dtos;
using MideLix.Application.Models;
using MideLix.Core.Entities;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class UserSmsCommand : IRequest<UserSmsToken>
    {
        public string Email { get; set; }
    }
}
