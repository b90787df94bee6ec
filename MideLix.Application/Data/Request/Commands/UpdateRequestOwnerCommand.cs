/*
 * Names a request by Id, along with the new owner's Guid and an ActivePlan number, for the owner
 * update.
 */
using System;
using Mediator;

namespace MideLix.Application.Data.Request.Commands
{
    public class UpdateRequestOwnerCommand : IRequest<bool>
    {
        public int Id { get; set; }
        public Guid User { get; set; }
        public int ActivePlan { get; set; }
    }
}
