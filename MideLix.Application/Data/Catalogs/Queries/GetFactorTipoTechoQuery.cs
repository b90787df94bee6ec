/*
 * Declares a parameterless Mediator query for the FactorTipoTecho catalog, together with its
 * handler. The handler awaits the repository list and maps it through AutoMapper into SelectDto
 * items.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetFactorTipoTechoQuery : IRequest<List<SelectDto>> { }

public class GetFactorTipoTechoHandler : IRequestHandler<GetFactorTipoTechoQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetFactorTipoTechoHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetFactorTipoTechoQuery request, CancellationToken cancellationToken)
    {
        // The query has no fields, so every call returns the full FactorTipoTecho list.
        var query = await catalogRepository.GetFactorTipoTechoList();

        return mapper.Map<List<SelectDto>>(query);
    }
}
