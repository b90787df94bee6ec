/*
 * Deletes a user by forwarding the command's Id to the user repository's DeleteUser and returning
 * its boolean result unchanged.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Application.Models;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using FluentValidation;
using Mediator;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.User.Commands
{
    public class DeleteUserCommandHandler : IRequestHandler<DeleteUserCommand, bool>
    {

        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;

        public DeleteUserCommandHandler(IUserRepository userRepository, IMapper mapper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
        }

        public async ValueTask<bool> Handle(DeleteUserCommand request, CancellationToken cancellationToken)
        {
            // The result comes only from the repository. This handler adds no check of its own
            // before or after the deletion.
            return await userRepository.DeleteUser(request.Id);
        }

    }
}
