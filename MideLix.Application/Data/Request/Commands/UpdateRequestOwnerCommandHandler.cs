/*
 * Reassigns a request's owner by passing the Id, the user Guid and ActivePlan straight to the
 * request repository.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Request.Commands
{
    public class UpdateRequestOwnerCommandHandler : IRequestHandler<UpdateRequestOwnerCommand, bool>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IMapper mapper;

        public UpdateRequestOwnerCommandHandler(IRequestRepository requestRepository, IMapper mapper)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
        }

        public async ValueTask<bool> Handle(UpdateRequestOwnerCommand request, CancellationToken cancellationToken)
        {
            // The repository's boolean result is returned unchanged, with no DTO mapping involved.
            return await requestRepository.UpdateRequestOwner(request.Id, request.User, request.ActivePlan);
        }

    }
}
