/*
 * Creates a MotivoConsulta record. AutoMapper turns the command into the core entity, and the
 * request repository saves it. The entity the repository returns is then mapped back to a
 * MotivoConsultaDto.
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
    public class CreateMotivoConsultaCommandHandler : IRequestHandler<CreateMotivoConsultaCommand, MotivoConsultaDto>
    {

        private readonly IRequestRepository requestRepository;
        private readonly IMapper mapper;

        public CreateMotivoConsultaCommandHandler(IRequestRepository requestRepository, IMapper mapper)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
        }

        public async ValueTask<MotivoConsultaDto> Handle(CreateMotivoConsultaCommand request, CancellationToken cancellationToken)
        {
            var data = mapper.Map<Core.Entities.MotivoConsulta>(request);
            // The returned entity replaces the mapped one, so any values the repository sets while
            // saving reach the DTO sent back to the caller.
            data = await requestRepository.CreateMotivoConsulta(data);

            return mapper.Map<MotivoConsultaDto>(data);
        }

    }
}
