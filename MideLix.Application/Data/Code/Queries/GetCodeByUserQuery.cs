/*
 * Checks whether a code string can still be redeemed by a given user, returning the mapped code
 * only when it exists, has an end date that is still ahead, and the repository reports it unused
 * by that user.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Code.Queries;

public class GetCodeByUserQuery : IRequest<CodeDto>
{
    /// <summary>
    /// Despite its name, Id holds the code text, not a numeric key.
    /// </summary>
    public string Id { get; set; }
    public string UserId { get; set; }
}

public class GetCodeByUserQueryHandler : IRequestHandler<GetCodeByUserQuery, CodeDto>
{
    private readonly ICodeRepository codeRepository;
    private readonly IMapper mapper;

    public GetCodeByUserQueryHandler(ICodeRepository codeRepository, IMapper mapper)
    {
        this.codeRepository = codeRepository;
        this.mapper = mapper;
    }

    public async ValueTask<CodeDto> Handle(GetCodeByUserQuery request, CancellationToken cancellationToken)
    {
        var code = await codeRepository.GetEntityByCode(request.Id);

        // The code counts as still valid only when it was found, has an EndDate, and today's UTC
        // date is strictly before that date; a code ending tomorrow passes, one ending today
        // fails, and a missing EndDate always fails.
        bool stillValid = code is not null && code.EndDate is not null ? DateTime.UtcNow.Date < code.EndDate.Value.Date : false;
        // The usage lookup runs whenever the code exists, whether or not it is still valid; for a
        // missing code notUsed defaults to true, but stillValid is already false.
        bool notUsed = code is not null ? await codeRepository.IsCodeNotUsedByUser(request.UserId, code.Id) : true;

        // Either failed check yields null, so the caller cannot tell an expired code from one
        // already used.
        return stillValid ? notUsed ? mapper.Map<CodeDto>(code) : null : null;
    }
}
