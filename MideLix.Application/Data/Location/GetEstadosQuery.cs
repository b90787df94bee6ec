/*
 * Handles a Mediator query for the Estado list of one Pais. The handler passes PaisId to the
 * location repository and maps the returned items to EstadoDto with AutoMapper.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.Location
{
    public class GetEstadosQuery: IRequest<List<EstadoDto>>
    {

        public int PaisId { get; set; }
    }

    public class GetEstadosQueryHandler : IRequestHandler<GetEstadosQuery, List<EstadoDto>>
    {
        readonly ILocationRepository repository;
        readonly IMapper mapper;

        public GetEstadosQueryHandler(ILocationRepository repository, IMapper mapper)
        {
            this.repository = repository;
            this.mapper = mapper;
        }

        public async ValueTask<List<EstadoDto>> Handle(GetEstadosQuery request, CancellationToken cancellationToken)
        {
            // PaisId is passed through unchecked, so any range or existence rules are left to the
            // repository.
            var lst = await repository.GetEstados(request.PaisId);
            return mapper.Map<List<EstadoDto>>(lst);
        }
    }
}
