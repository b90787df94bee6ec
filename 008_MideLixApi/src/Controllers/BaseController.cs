/*
 * Gives controllers a shared API route base and the mediator they send queries and commands
 * through, exposed as Sender.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace MideLix.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public partial class BaseController : ControllerBase
    {
        #region Protected Properties

        protected IMediator Sender => _sender;

        #endregion Protected Properties
    }
}
