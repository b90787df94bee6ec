/*
 * Saves a plan type. The command is mapped to a TipoPlan entity, created when Id is 0 and updated
 * through UpdateTipoPlan otherwise, and the repository's result is mapped to a TipoPlanDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Plans.Commands;

/// <summary>
/// Creates the plan type when Id is 0; otherwise updates it, or deletes it when Deleted is set.
/// </summary>
public class HandleTipoPlanCommand : IRequest<TipoPlanDto>
{
    public int Id { get; set; }
    public string Description { get; set; }
    public bool ShowEdit { get; set; }
    public bool Deleted { get; set; }
}

public class HandleTipoPlanCommandHandler : IRequestHandler<HandleTipoPlanCommand, TipoPlanDto>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public HandleTipoPlanCommandHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<TipoPlanDto> Handle(HandleTipoPlanCommand request, CancellationToken cancellationToken)
    {
        var tipoPlan = mapper.Map<TipoPlan>(request);
        // Any non-zero Id, with or without Deleted set, takes the update path; Deleted reaches the
        // repository only as a mapped field.
        tipoPlan = request.Id == 0 ? await catalogRepository.Create(tipoPlan) : await catalogRepository.UpdateTipoPlan(tipoPlan);
        return mapper.Map<TipoPlanDto>(tipoPlan);
    }
}
