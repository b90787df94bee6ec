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

        private readonly IRequestRepository codeRepository;
        private readonly IMapper mapper;

        public UpdateRequestOwnerCommandHandler(IRequestRepository codeRepository, IMapper mapper)
        {
            this.codeRepository = codeRepository;
            this.mapper = mapper;
        }

        public async ValueTask<bool> Handle(UpdateRequestOwnerCommand request, CancellationToken cancellationToken)
        {
            return await codeRepository.UpdateRequestOwner(request.Id, request.User, request.ActivePlan);
        }

    }
}
