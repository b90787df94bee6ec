/*
 * Handles GetFactorSuperficieQuery with no request fields to read. It awaits the repository's
 * FactorSuperficie list and lets AutoMapper turn the whole collection into SelectDto items.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
public class GetFactorSuperficieHandler : IRequestHandler<GetFactorSuperficieQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetFactorSuperficieHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetFactorSuperficieQuery request, CancellationToken cancellationToken)
    {
        var query = await catalogRepository.GetFactorSuperficieList();

        // This needs an AutoMapper map from the repository's element type to SelectDto, or Map
        // throws at run time.
        return mapper.Map<List<SelectDto>>(query);
    }
}
