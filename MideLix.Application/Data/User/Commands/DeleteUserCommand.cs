/*
 * Request type carrying the id of a user to delete, answered with a boolean.
 */
using AutoMapper;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class DeleteUserCommand : IRequest<bool>
    {
        public string Id { get; set; }
    }
}
