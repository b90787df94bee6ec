/*
 * Updates a plan. The handler maps the command to a Plan and passes it to UpdatePlans. It then
 * reloads the plan by the returned entity's Id, so the answer reflects the stored row rather than
 * the posted fields.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Plans.Commands;

public class UpdatePlanCommand : IRequest<PlanDto>
{
    public int Id { get; set; }
    public string Description { get; set; }
    public double Price { get; set; }
    public int IdConsulta { get; set; }
    public int IdTipoPlan { get; set; }
    public bool SpecialPrice { get; set; }
    public int? AvailableCertificates { get; set; }
    public int? MonthsAvailable { get; set; }
}

public class UpdatePlanCommandHandler : IRequestHandler<UpdatePlanCommand, PlanDto>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public UpdatePlanCommandHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<PlanDto> Handle(UpdatePlanCommand request, CancellationToken cancellationToken)
    {
        var plan = await catalogRepository.UpdatePlans(mapper.Map<Plan>(request));
        // Reads back by plan.Id, not request.Id, so it relies on UpdatePlans returning the entity
        // it saved.
        return mapper.Map<PlanDto>(await catalogRepository.GetPlan(plan.Id));
    }
}
