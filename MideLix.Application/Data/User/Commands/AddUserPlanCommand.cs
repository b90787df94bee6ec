/*
 * Assigns a plan to a user. The handler hands the user id, plan id, certificate flag and payment
 * id to the repository's SetUserPlan and returns Unit once it finishes, so nothing comes back to
 * the sender.
 */
using MideLix.Application.Dtos;
using MideLix.Core.Repositories;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class AddUserPlanCommand : IRequest
    {
        public Guid UserId { get; set; }
        public int PlanId { get; set; }
        public int PaymentId { get; set; }
        public bool AddCertificates { get; set; }
    }

    public class AddUserPlanCommandHandler : IRequestHandler<AddUserPlanCommand>
    {
        private readonly IUserRepository userRepository;

        public AddUserPlanCommandHandler(IUserRepository userRepository)
        {
            this.userRepository = userRepository;
        }

        public async ValueTask<Unit> Handle(AddUserPlanCommand request, CancellationToken cancellationToken)
        {
            // The repository takes AddCertificates before PaymentId, which differs from the order
            // the properties are declared above.
            await userRepository.SetUserPlan(request.UserId, request.PlanId, request.AddCertificates, request.PaymentId);
            return Unit.Value;
        }
    }

}
