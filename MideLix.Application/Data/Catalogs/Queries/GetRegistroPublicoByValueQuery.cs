/*
 * Maps a monetary value to a RegistroPublico entry and returns it as an ArancelRegistroDto. The
 * repository is consulted only for positive values.
 */
using AutoMapper;

using Mediator;

using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using MideLix.Core.Repositories;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetRegistroPublicoByValueQuery : IRequest<ArancelRegistroDto>
{
    public decimal Value { get; set; }
}

public class GetRegistroPublicoByValueQueryHandler : IRequestHandler<GetRegistroPublicoByValueQuery, ArancelRegistroDto>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetRegistroPublicoByValueQueryHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public async ValueTask<ArancelRegistroDto> Handle(GetRegistroPublicoByValueQuery request, CancellationToken cancellationToken)
    {
        // A Value of 0 or below skips the repository call. A default-constructed RegistroPublico
        // is mapped instead, so the caller gets a DTO with default fields rather than a lookup
        // result.
        RegistroPublico entity = request.Value > 0 ? await catalogRepository.GetRegistroPublico(request.Value) : new RegistroPublico();
        
        return mapper.Map<ArancelRegistroDto>(entity);
    }
}
