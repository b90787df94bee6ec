/*
 * Renders four history pages, each given a new, empty HistoryViewModel with no loaded data.
 */
using MideLix.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace MideLix.Web.Controllers
{
    public class HistoriesController : Controller
    {
        public IActionResult ClientPayments() => View(new HistoryViewModel());
        public IActionResult ClientRequest() => View(new HistoryViewModel());
        public IActionResult Payments() => View(new HistoryViewModel());
        public IActionResult Request() => View(new HistoryViewModel());
    }
}
