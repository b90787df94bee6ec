/*
 * Declares a parameterless Mediator query for the FactorUbicacion catalog, together with its
 * handler. The handler awaits the repository list and maps it through AutoMapper into SelectDto
 * items for selection lists.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetFactorUbicacionQuery : IRequest<List<SelectDto>> { }

public class GetFactorUbicacionHandler : IRequestHandler<GetFactorUbicacionQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetFactorUbicacionHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetFactorUbicacionQuery request, CancellationToken cancellationToken)
    {
        // The request carries no fields, so every call returns the whole FactorUbicacion list.
        var query = await catalogRepository.GetFactorUbicacionList();

        return mapper.Map<List<SelectDto>>(query);
    }
}
