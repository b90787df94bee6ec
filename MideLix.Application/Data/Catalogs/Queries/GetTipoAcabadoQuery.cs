/*
 * Declares a parameterless Mediator query for the TipoAcabado catalog, together with its handler.
 * The handler awaits the repository list and maps it through AutoMapper into SelectDto items.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetTipoAcabadoQuery : IRequest<List<SelectDto>> { }

public class GetTipoAcabadoHandler : IRequestHandler<GetTipoAcabadoQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetTipoAcabadoHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<SelectDto>> Handle(GetTipoAcabadoQuery request, CancellationToken cancellationToken)
    {
        // The query carries no fields, so the whole TipoAcabado list comes back on every call.
        var query = await catalogRepository.GetTipoAcabadoList();

        return mapper.Map<List<SelectDto>>(query);
    }
}
