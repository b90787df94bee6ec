/*
 * Declares the FactorTopografia query and a handler that returns a fixed list of eight range
 * options built in code. The catalog repository is not read. The injected repository and mapper
 * are stored but not used by Handle.
 */
using AutoMapper;

using MideLix.Application.Dtos;
using MideLix.Core.Repositories;

using Mediator;

namespace MideLix.Application.Data.Catalogs.Queries;

public class GetFactorTopografiaQuery : IRequest<List<SelectDto>>
{ }

public class GetFactorTopografiaHandler : IRequestHandler<GetFactorTopografiaQuery, List<SelectDto>>
{
    private readonly ICatalogRepository catalogRepository;
    private readonly IMapper mapper;

    public GetFactorTopografiaHandler(ICatalogRepository catalogRepository, IMapper mapper)
    {
        this.catalogRepository = catalogRepository;
        this.mapper = mapper;
    }

    public ValueTask<List<SelectDto>> Handle(GetFactorTopografiaQuery request, CancellationToken cancellationToken)
    {
        // Each Id is the whole-number part of its range's lower bound. For example, "5.1 - 10" has
        // Id 5 and "1-5" has Id 1.
        var ranges = new List<SelectDto>()
        {
            new(){Id = 0, Text = "0 - 0.9" },
            new(){Id = 1, Text = "1-5" },
            new(){Id = 5, Text = "5.1 - 10" },
            new(){Id = 10, Text = "10.1 - 20" },
            new(){Id = 20, Text = "20.1 - 30" },
            new(){Id = 30, Text = "30.1 - 40" },
            new(){Id = 40, Text = "40.1 - 50" },
            new(){Id = 50, Text = "50.1 - 100" },
        };
        // Nothing is awaited, so the list goes back in an already completed ValueTask. A new list
        // is built on every call.
        return ValueTask.FromResult(ranges);
    }
}
