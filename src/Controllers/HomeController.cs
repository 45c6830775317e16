/*
 * Serves three static pages, each action returning its default view with no model and no session
 * check.
 */
using System.Web.Mvc;

namespace melveRex.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult About()
        {
            return View();
        }

        public ActionResult Contact()
        {
            return View();
        }
    }
}
