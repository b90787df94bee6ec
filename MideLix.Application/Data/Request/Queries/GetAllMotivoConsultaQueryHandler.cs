/*
 * Reads MotivoConsulta records from the catalog repository, not the request repository the
 * commands use. It always answers with a list.
 */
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

        private readonly ICatalogRepository catalogRepository;
        private readonly IMapper mapper;

        public GetAllMotivoConsultaQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
        {
            this.catalogRepository = catalogRepository;
            this.mapper = mapper;
        }

        public async ValueTask<List<MotivoConsultaDto>> Handle(GetAllMotivoConsultaQuery request, CancellationToken cancellationToken)
        {

            // With an Id, the single mapped record is wrapped in a one-item list, so callers
            // handle both cases the same way.
            if (request.Id != null)
            {
                var motivoconsulta = await catalogRepository.GetMotivoConsultas(request.Id.Value);

                var record = mapper.Map<MotivoConsultaDto>(motivoconsulta);
                return new List<MotivoConsultaDto> (1) { record };
            } 
            else
            {
                // Without an Id, the parameterless overload fetches every record, and the whole
                // collection is mapped in one call.
                var motivoconsultas = await catalogRepository.GetMotivoConsultas();

                return mapper.Map<List<MotivoConsultaDto>>(motivoconsultas);
            }

        }

    }
}
