/*
 * Updates an existing code: the command is mapped onto a Codes entity and sent with its Id to the
 * repository, and the repository's result is mapped back to a CodeDto.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Code.Commands;

/// <summary>
/// UpdateCodeValidator checks this command's Code, Discount and date fields.
/// </summary>
public class UpdateCodeCommand : IRequest<CodeDto>
{
    public int Id { get; set; }
    public string Code { get; set; }
    public int Discount { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public short ValidUses { get; set; }
    public bool Active { get; set; }
}

public class UpdateCodeCommandHandler : IRequestHandler<UpdateCodeCommand, CodeDto>
{
    private readonly ICodeRepository codeRepository;
    private readonly IMapper mapper;

    public UpdateCodeCommandHandler(ICodeRepository codeRepository, IMapper mapper)
    {
        this.codeRepository = codeRepository;
        this.mapper = mapper;
    }

    public async ValueTask<CodeDto> Handle(UpdateCodeCommand request, CancellationToken cancellationToken)
    {
        var mappedCode = mapper.Map<Core.Entities.Codes>(request);

        // The Id is passed both separately and inside the mapped entity, since the entity mapping
        // copies every command field, Id included.
        var code = await codeRepository.UpdateCode(request.Id, mappedCode);

        // The returned DTO comes from the entity the repository hands back, not from the incoming
        // command.
        return mapper.Map<CodeDto>(code);
    }
}
