/*
 * Returns the special-factor catalog as select options: the parameterless request reaches this
 * handler, which loads the list from the catalog repository and maps it to SelectDto items.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetFactorEspecialQuery : IRequest<List<SelectDto>>
{
}

public class GetFactorEspecialHandler : IRequestHandler<GetFactorEspecialQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetFactorEspecialHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetFactorEspecialQuery request, CancellationToken cancellationToken)
    {
        // The local tipoInmuebles holds special-factor entries; the list passes through unfiltered
        // and in repository order.
        var tipoInmuebles = await catalogRepository.GetFactorEspecialList();

        return mapper.Map<List<SelectDto>>(tipoInmuebles);
    }
}
