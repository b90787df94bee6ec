/*
 * Deletes a plan by id through the catalog repository and answers true.
 */
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.Catalogs.Plans.Commands;

public class DeletePlanCommand : IRequest<bool>
{
    public int Id { get; set; }
}

public class DeletePlanCommandHandler : IRequestHandler<DeletePlanCommand, bool>
{
    private readonly ICatalogRepository catalogRepository;

    public DeletePlanCommandHandler(ICatalogRepository catalogRepository)
    {
        this.catalogRepository = catalogRepository;
    }

    public async ValueTask<bool> Handle(DeletePlanCommand request, CancellationToken cancellationToken)
    {
        await catalogRepository.DeletePlan(request.Id);

        // True whenever DeletePlan completes; a failure reaches the caller only as an exception,
        // never as false.
        return true;
    }
}
