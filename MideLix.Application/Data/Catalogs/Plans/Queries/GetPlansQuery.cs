/*
 * Returns the plans that the catalog repository's GetPlans gives, each mapped to a PlanDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Plans.Queries;

/// <summary>
/// The query has no filter or paging fields, so every call asks the repository for the same full
/// set.
/// </summary>
public class GetPlansQuery : IRequest<List<PlanDto>>
{
}

public class GetPlansQueryHandler : IRequestHandler<GetPlansQuery, List<PlanDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetPlansQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<PlanDto>> Handle(GetPlansQuery request, CancellationToken cancellationToken)
    {
        return mapper.Map<List<PlanDto>>(await catalogRepository.GetPlans());
    }
}
