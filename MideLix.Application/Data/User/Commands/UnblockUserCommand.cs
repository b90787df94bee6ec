/*
 * Holds the string Id of the user account that the handler unblocks.
 */
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class UnblockUserCommand : IRequest<bool>
    { 
        public string Id { get; set; }
    }
}
