/*
 * Logs out by wiping the session, so later session checks send the user back to the login page.
 */
using System.Web;
using System.Web.Mvc;

namespace melveRex.Controllers
{
    public class signOutController : Controller
    {
        public ActionResult Index()
        {
            Session["uid"] = null;
            Session["loginType"] = null;
            Session.Clear();
            return Redirect("/login/login");
        }
    }
}
