/*
 * Returns the colonias belonging to one city as select options, passing the request's Id to the
 * catalog repository and mapping the result to SelectDto items.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetColoniasByIdQuery : IRequest<List<SelectDto>>
{
    /// <summary>
    /// Although named Id, this value is used as a city id, not a colonia id.
    /// </summary>
    public int Id { get; set; }
}

public class GetColoniasByIdQueryHandler : IRequestHandler<GetColoniasByIdQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetColoniasByIdQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetColoniasByIdQuery request, CancellationToken cancellationToken)
    {
        // Any city id is forwarded as given; no check for zero or negative values happens before
        // the repository call.
        var colonias = await catalogRepository.GetColoniasByCityId(request.Id);

        return mapper.Map<List<SelectDto>>(colonias);
    }
}
