/*
 * Base for API controllers, giving derived actions a lazily resolved mediator and a check of an id
 * against the caller's claim.
 */
using Mediator;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Security.Claims;
namespace MideLix.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class BaseController : ControllerBase
    {
        private IMediator _sender;
        /// <summary>
        /// Resolved from request services on first read; a null result isn't cached, so later reads
        /// try again.
        /// </summary>
        protected IMediator Sender => _sender ?? (_sender = HttpContext.RequestServices.GetService<IMediator>());

        /// <summary>
        /// Whether the user id is the signed-in caller's own.
        /// </summary>
        protected bool IsCaller(string id) => string.Equals(id, User.FindFirstValue(ClaimTypes.NameIdentifier), StringComparison.OrdinalIgnoreCase);
    }
}
