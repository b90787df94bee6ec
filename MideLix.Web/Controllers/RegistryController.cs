/*
 * Serves the access-validation and forgot-password pages with no model; the cookie login path in
 * Startup points at AccessValidation.
 */
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Mvc;

namespace MideLix.Web.Controllers
{
    public class RegistryController : Controller
    {
        public IActionResult AccessValidation() => View();
        public IActionResult ForgotPassword() => View();
    }
}
