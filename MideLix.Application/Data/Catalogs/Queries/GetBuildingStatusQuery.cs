/*
 * Returns the building-status catalog as select options: the parameterless request reaches this
 * handler, which loads the entries from the catalog repository and maps the list to SelectDto
 * items.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetBuildingStatusQuery : IRequest<List<SelectDto>>
{
}

public class GetBuildingStatusQueryHandler : IRequestHandler<GetBuildingStatusQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetBuildingStatusQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetBuildingStatusQuery request, CancellationToken cancellationToken)
    {
        // Nothing is filtered or sorted here, so the output keeps the repository's order and
        // contents.
        var buildingStatuses = await catalogRepository.GetBuildingStatuses();

        return mapper.Map<List<SelectDto>>(buildingStatuses);
    }
}
