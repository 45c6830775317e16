/*
 * Admin pages for managing user records: listing, adding, editing, searching and deleting, with
 * the data work delegated to the injected IUserRepository. Every action first checks the session's
 * loginType and sends null or "user" sessions to the login page. The mutating actions (onAdd,
 * onDelete, update) redirect to a list or form page after the repository call, so a browser
 * refresh reloads that page rather than resubmitting the change.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using melveRex.Models;
using System.Data.SqlClient;
using System.Data.Entity;

namespace melveRex.Controllers
{
    public class UserController : Controller
    {

        /// <summary>
        /// Supplied through the Ninject binding to UserRepository and used by every action here for
        /// data access.
        /// </summary>
        private readonly IUserRepository rep;
        public UserController(IUserRepository rep2)
        {
            rep = rep2;
        }

        public ActionResult ViewUser()
        {
            // Gate shared by every action here: a missing loginType or the "user" value ends the
            // request with a redirect before any repository call.
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            List<User> Lobj = rep.ViewUser();
            return View(Lobj);
        }

        public ActionResult DeleteUser()
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            List<User> Lobj = rep.DeleteUser();
            return View(Lobj);
        }

        public ActionResult onDelete(int Id)
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            // Deletes by id, then returns to the DeleteUser list, which is read again from the
            // repository.
            rep.onDelete(Id);
            return Redirect("/User/DeleteUser");
        }

        public ActionResult onEdit(int Id)
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            List<User> L1 = rep.onEdit(Id);
            return View(L1);

        }


        public ActionResult update(User s)
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            rep.update(s);
            // After saving, control goes to the EditUser list rather than back to the
            // single-record onEdit page.
            return Redirect("/User/EditUser");
        }

        public ActionResult EditUser()
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            List<User> Lobj = rep.EditUser();
            return View(Lobj);
        }

        public ActionResult searchById()
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            // The search term comes from the UserName request value, which is null when absent;
            // the matches go back as JSON, and AllowGet lets a GET request receive it.
            string userName = Request["UserName"];

               

                    List<User> L1 = rep.searchById(userName);
                    return Json(L1, JsonRequestBehavior.AllowGet);

                    

              
            
        }

        public ActionResult AddUser()
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            return View();
        }

        public ActionResult onAdd(User s)
        {
           
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            rep.onAdd(s);
            return Redirect("/User/AddUser");
        }
    }
}
