using AppUIPNS.BAL;
using Microsoft.AspNetCore.Mvc;

namespace AppUIPNS.Controllers
{
    /// <summary>
    /// Target of the error redirects.
    /// </summary>
    public class HomeController : Controller
    {
        /// <summary>
        /// Shows the message from the URL, else the one the redirecting page left in session.
        /// </summary>
        [Route("Home/Internalservererror/{*message}")]
        public IActionResult Internalservererror(string message)
        {
            ViewBag.Message = message ?? HttpContext.Session.GetString(ConstantValues.strErrorcodeVal);
            return View();
        }
    }
}
