/*
 * Handles a Mediator query for the Pais list. The handler calls the location repository's
 * GetPaises and maps the items to PaisDto with AutoMapper.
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
    public class GetPaisesQuery : IRequest<List<PaisDto>>
    {
    }

    public class GetPaisesQueryHandler : IRequestHandler<GetPaisesQuery, List<PaisDto>>
    {
        readonly ILocationRepository repository;
        readonly IMapper mapper;

        public GetPaisesQueryHandler(ILocationRepository repository, IMapper mapper)
        {
            this.repository = repository;
            this.mapper = mapper;
        }

        public async ValueTask<List<PaisDto>> Handle(GetPaisesQuery request, CancellationToken cancellationToken)
        {
            // The request has no fields, so every call asks the repository for the same unfiltered
            // GetPaises result.
            var lst = await repository.GetPaises();
            return mapper.Map<List<PaisDto>>(lst);
        }
    }
}
