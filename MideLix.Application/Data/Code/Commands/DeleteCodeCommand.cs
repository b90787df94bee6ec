/*
 * Deletes a code by its numeric Id through the code repository and reports success to the caller
 * as a boolean.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Code.Commands;

public class DeleteCodeCommand : IRequest<bool>
{
    public int Id { get; set; }
}

public class DeleteCodeCommandHandler : IRequestHandler<DeleteCodeCommand, bool>
{
    private readonly ICodeRepository codeRepository;
    private readonly IMapper mapper;

    public DeleteCodeCommandHandler(ICodeRepository codeRepository, IMapper mapper)
    {
        this.codeRepository = codeRepository;
        this.mapper = mapper;
    }

    public async ValueTask<bool> Handle(DeleteCodeCommand request, CancellationToken cancellationToken)
    {
        await codeRepository.DeleteCode(request.Id);

        // True is returned once DeleteCode completes; this handler never returns false, so a
        // failure reaches the caller only as an exception.
        return true;
    }
}
