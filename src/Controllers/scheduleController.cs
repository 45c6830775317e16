/*
 * Admin pages for flight schedules: list, add and delete. Each action turns away null or "user"
 * sessions with a redirect to login before calling IScheduleRepository. The form pages
 * (addShedule, deleteShedule) pair with handlers (onAdd, onDelete) that change the data and then
 * return to their form page.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using melveRex.Models;
using System.Data.Entity;
using System.Data.SqlClient;

namespace melveRex.Controllers
{
    public class scheduleController : Controller
    {

        private readonly IScheduleRepository rep;
        public scheduleController(IScheduleRepository rep2)
        {
            rep = rep2;
        }

        public ActionResult viewShedule()
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            List<schedule> L1 = rep.viewShedule();


            return View(L1);
        }


        public ActionResult addShedule()
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            return View();
        }

        public ActionResult onAdd(schedule s )
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            // The schedule is bound from the posted form; after saving, the add form is shown
            // again for the next entry.
            rep.onAdd(s);
            return Redirect("/schedule/addShedule");
        }

        public ActionResult deleteShedule()
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            List<schedule> L1 = rep.deleteShedule();
            return View(L1);

        }

        public ActionResult onDelete(int Id)
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            rep.onDelete(Id);
            // Redirecting back reloads the list from the repository, so it is read again after the
            // delete.
            return RedirectToAction("deleteShedule");

        }


    }
}
