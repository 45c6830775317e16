/*
 * Prices bookings, stores reservations and loads schedules, each call opening and disposing its
 * own Database1Entities context. onBooking joins valid schedules to their flights for the
 * requested date and route, then totals the seats already held in the chosen class. It returns an
 * unsaved ticketReserv holding the schedule id that has room and the total fare, and ticket later
 * saves a reservation.
 */
using System.Linq;
using System.Web;

namespace melveRex.Models
{
    public class BookingRepository : IBookingRepository
    {
        /// <summary>
        /// The number of seats asked for is read from s.isValid. If no schedule has room, the
        /// result keeps sheduleId -1 and payment 0.
        /// </summary>
        public ticketReserv onBooking(schedule s, string FlighClass)
        {
            using (Database1Entities db = new Database1Entities())
            {
                var shedulList = (from x in db.schedules
                                  join a in db.flights on x.flightNo equals a.Id
                                  where x.isValid == 1 && x.date == s.date && x.sourceAirport == s.sourceAirport && x.destinstionAirport == s.destinstionAirport
                                  select new BookingClass()
                                  {
                                      ecap = (int)a.economyClassCap,
                                      firstcap = (int)a.firstClassCap,
                                      firstfare = (int)x.firstClassFare,
                                      ecofare = (int)x.economyClassFare,
                                      sheduleId = x.Id,
                                  }).ToList();
                // Every schedule with room overwrites these two values, so the last one in list
                // order wins.
                int shid = -1;
                int payment = 0;
                foreach (BookingClass y in shedulList)
                {
                    int ticketSoldSF = 0;
                    var reservList = db.ticketReservs
                                      .Where(x => x.sheduleId == y.sheduleId && x.isValid == 1 && x.flightClass == FlighClass)
                                      .Select(x => x.quantity).ToList();

                    foreach (var reserv in reservList)
                    {
                        ticketSoldSF = ticketSoldSF + (int)reserv;
                    } 

                    // Any class string other than "economy" is checked against first class
                    // capacity and fare.
                    if (FlighClass == "economy")
                    {
                        // For example, with capacity 100, 97 sold and 3 requested, 100 <= 100
                        // books at 3 times the economy fare, while 4 requested would not book. A
                        // null s.isValid makes the sum null and the test false.
                        if (ticketSoldSF + s.isValid <= y.ecap)
                        {
                            shid = y.sheduleId;
                            payment = (int)(s.isValid * y.ecofare);        
                        }
                    }
                    else
                    {
                        if (ticketSoldSF + s.isValid <= y.firstcap)
                        {
                            shid = y.sheduleId;
                            payment = (int)(s.isValid * y.firstfare);
                        }
                    }

                }

                ticketReserv t = new ticketReserv();
                t.sheduleId = shid;
                t.payment = payment;
                return t;
            }
        }

        public void ticket(ticketReserv t)
        {
            using (Database1Entities db = new Database1Entities())
            {
                db.ticketReservs.Add(t);
                db.SaveChanges();
            }
        }

        public schedule sch(int shId)
        {
            using (Database1Entities db = new Database1Entities())
            {
                // First throws when no schedule has this id.
                schedule sc = (from x in db.schedules where x.Id == shId select x).First();
                return sc;
            }
        }

    }
}
