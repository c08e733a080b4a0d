// Stand-in for the site's sign-in, which is not in the repository; compiled into AppUIPNS.
// GET /StubSignIn?uuid=..&cnp=..&evnId=..&pin=..&previous=.. signs the caller in with a "UUID" claim
// (cookie authentication; none when uuid is empty), puts InsuredCnp, EVN_ID, IdentificationByPIN and
// PreviousPageURL into session, as the real sign-in does, and goes on to the policies page.
// Without a query it shows a form asking for these values.
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Mvc;

namespace AppUIPNS.Stubs
{
    public class StubSignInController : Controller
    {
        public async Task<IActionResult> Index(string uuid, string cnp, string evnId, string pin, string previous = "/StubSignIn")
        {
            if (Request.Query.Count == 0)
            {
                return Content("<form><p>UUID <input name=uuid> CNP <input name=cnp> EVN_ID <input name=evnId> "
                    + "IdentificationByPIN <input name=pin> <button>Sign in</button></p></form>", "text/html");
            }
            if (string.IsNullOrEmpty(uuid))
            {
                await HttpContext.SignOutAsync();
            }
            else
            {
                var identity = new ClaimsIdentity(new[] { new Claim("UUID", uuid) }, CookieAuthenticationDefaults.AuthenticationScheme);
                await HttpContext.SignInAsync(new ClaimsPrincipal(identity));
            }
            foreach (var (key, value) in new[] { ("InsuredCnp", cnp), ("EVN_ID", evnId), ("IdentificationByPIN", pin), ("PreviousPageURL", previous) })
            {
                HttpContext.Session.SetString(key, value ?? "");
            }
            return Redirect("/MyPolicies");
        }
    }
}
