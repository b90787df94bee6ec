/*
 * Updates a user's certificates through the user repository and returns Mediator's Unit, because
 * the command declares no result.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using FluentValidation;
using Mediator;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.User.Commands
{
    public class UpdateUserCertificatesCommandHandler : IRequestHandler<UpdateUserCertificatesCommand>
    {

        private readonly IUserRepository userRepository;
        public UpdateUserCertificatesCommandHandler(IUserRepository userRepository) 
        {
            this.userRepository = userRepository;
        }

        public async ValueTask<Unit> Handle(UpdateUserCertificatesCommand request, CancellationToken cancellationToken)
        {
            await userRepository.UpdateCertificates(request.UserId);
            // Unit.Value is returned only after the repository call finishes.
            return Unit.Value;
        }
    }
}
