/*
 * Runs the ticket booking flow across several requests, carrying state in session. onBooking
 * stores the chosen schedule, quantity, class and payment; payment stores the passenger name and
 * email. ticket reads all of these back to record the reservation and show its schedule.
 */
using System.Web;
using System.Web.Mvc;
using melveRex.Models;
using System.Data.SqlClient;
using System.Data.Entity;


namespace melveRex.Controllers
{
    public class bookingController : Controller
    {
        private readonly IBookingRepository rep;
        public bookingController(IBookingRepository rep2)
        {
            rep = rep2;
        }
        public ActionResult Booking()
        {
            return View();
        }

        public ActionResult onBooking(schedule s)
        {

            string fclass = Request["fclass"];
            ticketReserv t = rep.onBooking(s, fclass);
            // A sheduleId of -1 from the repository marks a booking that could not be made, so the
            // user returns to the booking form.
            if (t.sheduleId == -1)
            {
                return Redirect("/booking//Booking");
            }
            Session["scheduleId"] = t.sheduleId;
            Session["quantity"] = s.isValid; //This is quantity of return table
            Session["flightClass"] = fclass;
            Session["payment"] = t.payment;

            return Redirect("/booking//userInfo");
        }

        public ActionResult payment()
        {
            Session["name"] = Request["n1"];
            Session["email"] = Request["e1"];

            return View();
        }


        public ActionResult ticket()
        {
            // Only scheduleId is checked here; the other session values are cast directly, so
            // onBooking and payment must both have run earlier in this session.
            if (Session["scheduleId"] == null)
            {
                return Redirect("/booking/Booking");
            }
            ticketReserv t = new ticketReserv();
            t.sheduleId = (int)Session["scheduleId"];
            t.quantity = (int)Session["quantity"]; //This is quantity of return table
            t.flightClass = (string)Session["flightClass"];
            t.name = (string)Session["name"];
            t.email = (string)Session["email"];
            t.isValid = 1;
            t.payment = (int)Session["payment"];
            rep.ticket(t);

            // The nullable id falls back to 0 before fetching the schedule shown on the ticket
            // page.
            int id = t.sheduleId??0;
            schedule s = rep.sch(id);
            
            return View(s);
           
        }

      

        public ActionResult userInfo()
        {
             return View();
        }
    }
}
