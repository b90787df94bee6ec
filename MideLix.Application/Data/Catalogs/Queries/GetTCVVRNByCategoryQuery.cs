/*
 * Fetches the TCVVRN entry for one category through the catalog repository and maps it to a
 * TCVVRNDto with AutoMapper. The Category value is passed through unchecked.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;
public class GetTCVVRNByCategoryQuery : IRequest<TCVVRNDto>
{
    public int Category { get; set; }
}

public class GetTCVVRNByCategoryQueryHandler : IRequestHandler<GetTCVVRNByCategoryQuery, TCVVRNDto>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetTCVVRNByCategoryQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<TCVVRNDto> Handle(GetTCVVRNByCategoryQuery request, CancellationToken cancellationToken)
    {
        // Whatever the repository returns for the category, including for an unknown category,
        // goes straight to the mapper.
        var entity = await catalogRepository.GetTCVVRNByCategory(request.Category);

        return mapper.Map<TCVVRNDto>(entity);
    }
}
