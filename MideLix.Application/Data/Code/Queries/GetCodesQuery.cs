/*
 * Serves two lookups: with no Id it returns every code mapped to CodeDto; with an Id it checks
 * that code string in the repository and returns either a one-item list or null.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Code.Queries;

public class GetCodesQuery : IRequest<List<CodeDto>>
{
    public string Id { get; set; }
}

public class GetCodesQueryHandler : IRequestHandler<GetCodesQuery, List<CodeDto>>
{
    private readonly ICodeRepository codeRepository;
    private readonly IMapper mapper;

    public GetCodesQueryHandler(ICodeRepository codeRepository, IMapper mapper)
    {
        this.codeRepository = codeRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<CodeDto>> Handle(GetCodesQuery request, CancellationToken cancellationToken)
    {
        // Both null and empty string take the list-all branch.
        if (string.IsNullOrEmpty(request.Id))
        {
            var codes = await codeRepository.GetCodes();

            return mapper.Map<List<CodeDto>>(codes);
        }
        else
        {
            var validCode = await codeRepository.GetByCode(request.Id);
            // The one-item list carries only the Code text echoed from the request; no other DTO
            // field is filled, and a failed check returns null, not an empty list.
            return validCode ? new List<CodeDto>() { new CodeDto() { Code = request.Id } } : null;
        }
    }
}
