/*
 * Returns the building-process catalog as select options: the parameterless request goes to this
 * handler, which loads the entries from the catalog repository and maps them to SelectDto items.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetBuildingProcessQuery : IRequest<List<SelectDto>>
{
}

public class GetBuildingProcessQueryHandler : IRequestHandler<GetBuildingProcessQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetBuildingProcessQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetBuildingProcessQuery request, CancellationToken cancellationToken)
    {
        // No filtering happens here, so the result mirrors exactly what GetBuildingProcess
        // returns, in the same order.
        var buildingProcesses = await catalogRepository.GetBuildingProcess();

        return mapper.Map<List<SelectDto>>(buildingProcesses);
    }
}
