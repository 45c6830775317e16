/*
 * Registers new accounts through ISignUpRepository and lets the sign-up page check a user name
 * over JSON.
 */
using System.Web;
using System.Web.Mvc;
using melveRex.Models;
using System.Data.SqlClient;
using System.Data.Entity;

namespace melveRex.Controllers
{
    public class signUpController : Controller
    {
        private readonly ISignUpRepository rep;

        public signUpController(ISignUpRepository rep2)
        {
           rep = rep2;
        }

        public ActionResult signUp()
        {
            return View();
        }

        public ActionResult onSignUp(User s)
        {
            // Saves the bound User with no checks in this action, then sends the visitor to log
            // in.
            rep.onSignUp(s);
            return Redirect("/login/login");
        }

        public JsonResult CheckUserName()
        {
            string username = Request["UserName"];

            // The repository's result is returned as a JSON boolean; AllowGet permits the check
            // over GET.
            bool b = rep.CheckUserName(username); 


                return Json(b, JsonRequestBehavior.AllowGet);

            

        }

    }
}
