/*
 * Returns the construction-material factor catalog as select options: the parameterless request
 * reaches this handler, which loads the list from the catalog repository and maps it to SelectDto
 * items.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetFactorMaterialConstruccionQuery : IRequest<List<SelectDto>>
{
}

public class GetFactorMaterialConstruccionHandler : IRequestHandler<GetFactorMaterialConstruccionQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetFactorMaterialConstruccionHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetFactorMaterialConstruccionQuery request, CancellationToken cancellationToken)
    {
        // The local tipoInmuebles holds construction-material factor entries; they are mapped as
        // returned, with no filtering or reordering.
        var tipoInmuebles = await catalogRepository.GetFactorMaterialConstruccionList();

        return mapper.Map<List<SelectDto>>(tipoInmuebles);
    }
}
