/*
 * Deletes a MotivoConsulta by Id through the request repository and reports true.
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
    public class DeleteMotivoConsultaCommandHandler : IRequestHandler<DeleteMotivoConsultaCommand, bool>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IMapper mapper;

        public DeleteMotivoConsultaCommandHandler(IRequestRepository requestRepository, IMapper mapper)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
        }

        public async ValueTask<bool> Handle(DeleteMotivoConsultaCommand request, CancellationToken cancellationToken)
        {
            // Returns true once the repository call completes. If that call throws, the exception
            // propagates and no result is returned.
            await requestRepository.DeleteMotivoConsulta(request.Id);
            return true;
        }

    }
}
