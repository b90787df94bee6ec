using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Request.Queries
{
    public class GetAllMotivoConsultaQueryHandler : IRequestHandler<GetAllMotivoConsultaQuery, List<MotivoConsultaDto>>
    {

        private readonly ICatalogRepository requestRepository;
        private readonly IMapper mapper;

        public GetAllMotivoConsultaQueryHandler(ICatalogRepository requestRepository, IMapper mapper)
        {
            this.requestRepository = requestRepository;
            this.mapper = mapper;
        }

        public async ValueTask<List<MotivoConsultaDto>> Handle(GetAllMotivoConsultaQuery request, CancellationToken cancellationToken)
        {

            if (request.Id != null)
            {
                var motivoconsulta = await requestRepository.GetMotivoConsultas(request.Id.Value);

                var record = mapper.Map<MotivoConsultaDto>(motivoconsulta);
                return new List<MotivoConsultaDto> (1) { record };
            } 
            else
            {
                var motivoconsultas = await requestRepository.GetMotivoConsultas();

                return mapper.Map<List<MotivoConsultaDto>>(motivoconsultas);
            }

        }

    }
}
