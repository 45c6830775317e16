/*
 * Declares booking operations over schedule and ticketReserv records, with no implementation here.
 */
using System.Web;

namespace melveRex.Models
{
    public interface IBookingRepository
    {
        ticketReserv onBooking(schedule s,string FlighClass);
        void ticket(ticketReserv t);
        schedule sch(int shId);
    }
}
