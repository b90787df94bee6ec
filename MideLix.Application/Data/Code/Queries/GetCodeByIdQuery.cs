/*
 * Fetches one code by its numeric Id from the code repository and returns it mapped to a CodeDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Code.Queries;

public class GetCodeByIdQuery : IRequest<CodeDto>
{
    public int Id { get; set; }
}

public class GetCodeByIdQueryHandler : IRequestHandler<GetCodeByIdQuery, CodeDto>
{
    private readonly ICodeRepository codeRepository;
    private readonly IMapper mapper;

    public GetCodeByIdQueryHandler(ICodeRepository codeRepository, IMapper mapper)
    {
        this.codeRepository = codeRepository;
        this.mapper = mapper;
    }

    public async ValueTask<CodeDto> Handle(GetCodeByIdQuery request, CancellationToken cancellationToken)
    {
        var code = await codeRepository.GetCodeById(request.Id);

        // With AutoMapper's default settings, a null entity from the repository maps to a null
        // DTO, so an unknown Id gives null rather than an exception here.
        return mapper.Map<CodeDto>(code);
    }
}
