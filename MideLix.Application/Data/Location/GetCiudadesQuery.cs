/*
 * Handles a Mediator query for the Ciudad list of one Estado. The handler passes EstadoId to the
 * location repository and maps the returned items to CiudadDto with AutoMapper.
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
    public class GetCiudadesQuery: IRequest<List<CiudadDto>>
    {

        public int EstadoId { get; set; }
    }

    public class GetCiudadesQueryHandler : IRequestHandler<GetCiudadesQuery, List<CiudadDto>>
    {
        readonly ILocationRepository repository;
        readonly IMapper mapper;

        public GetCiudadesQueryHandler(ILocationRepository repository, IMapper mapper)
        {
            this.repository = repository;
            this.mapper = mapper;
        }

        public async ValueTask<List<CiudadDto>> Handle(GetCiudadesQuery request, CancellationToken cancellationToken)
        {
            // EstadoId is passed through unchecked, so any range or existence rules are left to
            // the repository.
            var result = await repository.GetCiudades(request.EstadoId);
            return mapper.Map<List<CiudadDto>>(result);
        }
    }
}
