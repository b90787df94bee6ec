/*
 * Creates a discount code: the command's fields are mapped onto a Codes entity, handed to the code
 * repository for creation, and whatever the repository returns is mapped back to a CodeDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Code.Commands;

/// <summary>
/// Carries the full set of code fields; StartDate and EndDate may be null, and ValidUses is a
/// short.
/// </summary>
public class CreateCodeCommand : IRequest<CodeDto>
{
    public int Id { get; set; }
    public string Code { get; set; }
    public int Discount { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public short ValidUses { get; set; }
    public bool Active { get; set; }
}

public class CreateCodeCommandHandler : IRequestHandler<CreateCodeCommand, CodeDto>
{
    private readonly ICodeRepository codeRepository;
    private readonly IMapper mapper;

    public CreateCodeCommandHandler(ICodeRepository codeRepository, IMapper mapper)
    {
        this.codeRepository = codeRepository;
        this.mapper = mapper;
    }

    public async ValueTask<CodeDto> Handle(CreateCodeCommand request, CancellationToken cancellationToken)
    {
        // Every command field, Id included, is copied onto the entity; the handler adds no
        // defaults or checks of its own.
        var mappedCode = mapper.Map<Core.Entities.Codes>(request);

        var code = await codeRepository.CreateCode(mappedCode);

        // The DTO is built from the repository's returned entity, not from the request, so it
        // reflects what CreateCode hands back.
        return mapper.Map<CodeDto>(code);
    }
}
