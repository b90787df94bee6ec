/*
 * Returns the codes the repository treats as active, mapped to CodeDto; which codes count as
 * active is decided entirely by GetActiveCodes.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Code.Queries;

public class GetActiveCodesQuery : IRequest<List<CodeDto>>
{
}
public class GetActiveCodesQueryHandler : IRequestHandler<GetActiveCodesQuery, List<CodeDto>>
{
    private readonly ICodeRepository codeRepository;
    private readonly IMapper mapper;

    public GetActiveCodesQueryHandler(ICodeRepository codeRepository, IMapper mapper)
    {
        this.codeRepository = codeRepository;
        this.mapper = mapper;
    }

    public async ValueTask<List<CodeDto>> Handle(GetActiveCodesQuery request, CancellationToken cancellationToken)
    {
        // No further filtering happens here, so the list's order and contents are those of the
        // repository result.
        var codes = await codeRepository.GetActiveCodes();

        return mapper.Map<List<CodeDto>>(codes);
    }
}
