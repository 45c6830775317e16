/*
 * Self-service profile pages for a logged-in non-admin user, keyed by the uid stored in session at
 * login. Viewing, editing and history each pass that uid to IUserProfRepository, and update also
 * accepts uploaded images before saving the bound User.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using melveRex.Models;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;

namespace melveRex.Controllers
{
    public class UserProfileController : Controller
    {

        private readonly IUserProfRepository rep;

        public UserProfileController(IUserProfRepository rep2)
        {
            rep = rep2;
        }

        public ActionResult EditProfie()
        {
            // This gate is the reverse of the admin controllers: null or "admin" sessions are
            // redirected to login.
            if (Session["loginType"] == "admin" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            string id = (string)Session["uid"];
            List<User> Lobj = rep.EditProfie(id);
            return View(Lobj);
        }

        [HttpPost]
        public ActionResult update(User s)
        {
            if (Session["loginType"] == "admin" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            // Only files ending in .jpg, .jpeg, .png or .gif (compared case-insensitively via
            // ToLower) are stored; others are skipped. Each kept file gets a fresh GUID name under
            // ~/files, so it does not collide with earlier uploads. With several images, the last
            // one becomes s.image and the session picture; with no accepted file, s.image keeps
            // whatever value was bound from the form.
            for (int i = 0; i < Request.Files.Count; i++)
            {
                var file = Request.Files[i];
                string extension = Path.GetExtension(file.FileName).ToLower();
                if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(extension))
                {
                    continue;
                }
                string fileName = Guid.NewGuid().ToString("N") + extension;

                file.SaveAs(Server.MapPath("~/files/" + fileName));

                s.image = fileName;
                Session["img"] = s.image;



            }
            rep.update(s);
            return Redirect("/UserProfile/EditProfie");
        }

        public ActionResult viewHistory()
        {
            if (Session["loginType"] == "admin" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            string id = (string)Session["uid"];
            List<historyClass> Lobj = rep.viewHistory(id);

            return View(Lobj);
        }

        public ActionResult viewProfile()
        {
            if (Session["loginType"] == "admin" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            string id = (string)Session["uid"];
            List<User> Lobj = rep.viewProfile(id);

            return View(Lobj);
        }
    }
}
