/*
 * Admin pages to list and cancel ticket reservations through IResvRepository, guarded by the same
 * session check that turns away null and "user" logins.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using melveRex.Models;
using System.Data.Entity;
using System.Data.SqlClient;

namespace melveRex.Controllers
{
    public class reservationController : Controller
    {
       
        private readonly IResvRepository rep;
        public reservationController(IResvRepository rep2)
        {
            rep = rep2;
        }

        public ActionResult CancelReservation()
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            List<ticketReserv> Lobj = rep.CancelReservation();
            return View(Lobj);
        }

        public ActionResult onCancelRes(int Id)
        {
            if (Session["loginType"] == "user" || Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            // Cancels by id, then reloads CancelReservation so the list is read again after the
            // change.
            rep.onCancelRes(Id);
            return RedirectToAction("CancelReservation");
        }

        public ActionResult ViewReservation()
        {
            if (Session["loginType"] == "user"|| Session["loginType"] == null)
            {
                return Redirect("/login/login");

            }
            // The call takes no argument, so the listing is not narrowed to the logged-in account.
            List<ticketReserv> L1 = rep.ViewReservation();


            return View(L1);
        }
        }
}
