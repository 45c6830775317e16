/*
 * Lists active reservations and cancels one by setting its isValid flag to 0. Cancelled rows stay
 * in the table but drop out of both lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace melveRex.Models
{
    public class ResvRepository : IResvRepository
    {
        /// <summary>
        /// Returns the same isValid == 1 set as ViewReservation.
        /// </summary>
        public List<ticketReserv> CancelReservation()
        {
            using (Database1Entities db = new Database1Entities())
            {
                List<ticketReserv> reservList = (from x in db.ticketReservs where x.isValid == 1 select x).ToList();
                return reservList;
            }
        }

        public void onCancelRes(int Id) {
            using (Database1Entities db = new Database1Entities())
            {
                // First throws if no reservation has this Id. Otherwise the tracked change to
                // isValid is saved.
                ticketReserv t = (from x in db.ticketReservs where x.Id == Id select x).First();
                t.isValid = 0;
                db.SaveChanges();
            }
        }

        public List<ticketReserv> ViewReservation()
        {
            using (Database1Entities db = new Database1Entities())
            {
                List<ticketReserv> reservList = (from x in db.ticketReservs where x.isValid == 1 select x).ToList();
                return reservList;
            }
        }

    }
}
