/*
 * Declares reservation listing and cancellation by integer id, with each listing returning
 * ticketReserv records.
 */
using System.Collections.Generic;
using System.Web;

namespace melveRex.Models
{
    public interface IResvRepository
    {
        List<ticketReserv> CancelReservation();
        void onCancelRes(int Id);
        List<ticketReserv> ViewReservation();
    }
}
