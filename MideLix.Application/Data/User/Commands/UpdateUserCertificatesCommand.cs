/*
 * Names by UserId the user whose certificates the handler updates. The command yields no value.
 */
using MideLix.Core.Entities;
using Mediator;

namespace MideLix.Application.Data.User.Commands
{
    public class UpdateUserCertificatesCommand : IRequest
    {
        public string UserId { get; set; }
    }
}
