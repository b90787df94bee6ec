/*
 * Serves the identity host's landing and error pages without requiring sign-in. Index sends
 * visitors to the first configured site URL. Error reads the exception recorded by ASP.NET Core's
 * exception-handling middleware, logs it with a rebuilt request URL, emails its details to the
 * configured list outside development, and renders an error view with the request id, message and
 * referring page.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using MideLix.Core.Helpers;
using MideLix.Identity.Infrastructure;
using MideLix.Identity.Models;
using IdentityServer4.Services;
using IdentityServerHost.Quickstart.UI;
using Microsoft.Extensions.Options;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace MideLix.Identity.Controllers
{
    [SecurityHeaders]
    [AllowAnonymous]
    public class HomeController : Controller
    {
        private readonly IIdentityServerInteractionService _interaction;
        private readonly IWebHostEnvironment _environment;
        private readonly ILogger<HomeController> _logger;
        private readonly IEmailHelper _emailHelper;
        private readonly IOptions<Settings> _settings;

        public HomeController(IIdentityServerInteractionService interaction, IWebHostEnvironment environment, ILogger<HomeController> logger, IOptions<Settings> settings, IEmailHelper emailHelper)
        {
            _interaction = interaction;
            _environment = environment;
            _logger = logger;
            _settings = settings;
            _emailHelper = emailHelper;
        }

        public IActionResult Index()
        {
            // An empty site URL list makes FirstOrDefault return null, so the localhost address is
            // used instead.
            return Redirect(_settings.Value.AExpressSiteUrl.FirstOrDefault() ?? "https://Localhost:4300");
        }

        public async Task<IActionResult> Error(string errorId)
        {
            var exceptionHandlerPathFeature = HttpContext.Features.Get<IExceptionHandlerFeature>();
            var httpRequestFeature = HttpContext.Features.Get<IHttpRequestFeature>();
            // With no Referer header the null-conditional yields null, and the concatenation
            // leaves previousUrl as just "/".
            string previousUrl = HttpContext.Request.GetTypedHeaders().Referer?.AbsoluteUri + "/";
            string exceptionMsg;
            // With no exception feature, as when the page is requested directly, nothing is logged
            // or mailed and the view shows "Null".
            if (exceptionHandlerPathFeature is null)
            {
                exceptionMsg = "Null";
            }
            else
            {
                exceptionMsg = exceptionHandlerPathFeature.Error.Message;
                // The URL takes the raw request target first, then the referer, then the full
                // display URL.
                var url = HttpContext.Request.Scheme + "://" + (httpRequestFeature?.RawTarget ?? HttpContext.Request.GetTypedHeaders().Referer?.AbsoluteUri ?? HttpContext.Request.GetDisplayUrl()) + "/";
                _logger.LogError(exceptionHandlerPathFeature.Error, exceptionHandlerPathFeature.Error.Message + " URL:" + url, HttpContext.Request);

                var bodyMessage = _emailHelper.CreateBodyMessageFromException(exceptionHandlerPathFeature.Error);
                // The mail body is built in every environment but sent only when IsDevelopment is
                // false.
                if (!_settings.Value.IsDevelopment)
                {
                    await _emailHelper.SendMailAsync(" - AExpress Identity Error - ", "noreply@mailer.example", "Errores AExpress", _settings.Value.ErrorEmailList, bodyMessage);
                }

            }
            // RequestId prefers the current Activity id so it matches tracing, falling back to the
            // request's trace identifier.
            var vm = new ErrorViewModel()
            {
                RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier,
                Error = exceptionMsg,
                PreviousUrl = previousUrl
            };

            return View(vm);
        }
    }
}
