/*
 * Loads one plan by Id from the catalog repository and maps it to a PlanDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Plans.Queries;

public class GetPlanByIdQuery : IRequest<PlanDto>
{
    public int Id { get; set; }
}

public class GetPlanByIdQueryHandler : IRequestHandler<GetPlanByIdQuery, PlanDto>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetPlanByIdQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<PlanDto> Handle(GetPlanByIdQuery request, CancellationToken cancellationToken)
    {
        // No not-found check is made here; the answer is whatever AutoMapper makes of GetPlan's
        // result.
        return mapper.Map<PlanDto>(await catalogRepository.GetPlan(request.Id));
    }
}
