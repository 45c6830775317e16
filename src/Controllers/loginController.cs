/*
 * Authenticates by user id and password through ILoginRepository and records the outcome in the
 * session keys that the other controllers check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using melveRex.Models;
using System.Data.SqlClient;
using System.Data.Entity;
using System;

namespace melveRex.Controllers
{
    public class loginController : Controller
    {
        private readonly ILoginRepository rep;

        public loginController(ILoginRepository rep2)
        {
            rep = rep2;
        }

        public ActionResult login()
        {
           
            string userid = Request["n1"];
            string password = Request["p1"];
            List<User> L1 = rep.login(userid, password);

            // No match, including a first visit with no credentials posted, simply redisplays the
            // login form.
            if (L1.Count < 1)
            {
                return View();
            }

            // Only the first row's category decides the role; any value other than "admin" is
            // treated as a normal user, who ends up on viewProfile through the user action.
            if (L1[0].category == "admin")
            {
                Session["uid"] = userid;
                Session["loginType"] = "admin";
                Session["img"] = L1[0].image;

                return RedirectToAction("index2");
            }


            
                Session["img"] = L1[0].image;
                Session["uid"] = userid;
                Session["loginType"] = "user";
                return RedirectToAction("user");
            

       }

        public ActionResult index2()
        {
           
            return View();
        }

        public ActionResult user()
        {
            return Redirect("/UserProfile/viewProfile");

        }
    }
}
