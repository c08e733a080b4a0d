/*
 * Serves the session-timeout screen: its single action, Index, returns the default view without a
 * model or any other work.
 */
using AppUIPNS.BAL;
using AppUIPNS.Models;
using AppUIPNS.Services;
using Microsoft.AspNetCore.Mvc;

namespace AppUIPNS.Controllers
{
    public class SessionTimeoutController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }
    }
}
