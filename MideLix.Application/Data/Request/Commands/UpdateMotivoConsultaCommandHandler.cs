/*
 * Updates a MotivoConsulta. The command is mapped to the core entity and passed to the request
 * repository's update. The entity returned from that call is mapped to a MotivoConsultaDto.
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
    public class UpdateMotivoConsultaCommandHandler : IRequestHandler<UpdateMotivoConsultaCommand, MotivoConsultaDto>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IMapper mapper;

        public UpdateMotivoConsultaCommandHandler(IRequestRepository requestRepository, IMapper mapper)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
        }

        public async ValueTask<MotivoConsultaDto> Handle(UpdateMotivoConsultaCommand request, CancellationToken cancellationToken)
        {
            var data = mapper.Map<Core.Entities.MotivoConsulta>(request);
            // The caller sees the entity the repository returns, not the mapped input.
            data = await requestRepository.UpdateMotivoConsulta(data);

            return mapper.Map<MotivoConsultaDto>(data);
        }

    }
}
