/*
 * Creates a plan and answers it as stored. The handler maps the command to a Plan entity and saves
 * it through the catalog repository. It then loads the plan again by its new id, so the PlanDto
 * reflects what GetPlan loads rather than only the posted fields.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Plans.Commands;

public class CreatePlanCommand : IRequest<PlanDto>
{
    public string Description { get; set; }
    public double Price { get; set; }
    public int IdConsulta { get; set; }
    public int IdTipoPlan { get; set; }
    public bool SpecialPrice { get; set; }
    public int? AvailableCertificates { get; set; }
    public int? MonthsAvailable { get; set; }
}

public class CreatePlanCommandHandler : IRequestHandler<CreatePlanCommand, PlanDto>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public CreatePlanCommandHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<PlanDto> Handle(CreatePlanCommand request, CancellationToken cancellationToken)
    {
        // Create must return the saved entity carrying its generated Id, which the reload uses.
        var plan = await catalogRepository.Create(mapper.Map<Plan>(request));
        return mapper.Map<PlanDto>(await catalogRepository.GetPlan(plan.Id));
    }
}
