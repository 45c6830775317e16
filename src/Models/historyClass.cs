/*
 * Pairs one reservation with its schedule as a plain holder.
 */
using System.Web;

namespace melveRex.Models
{
    public class historyClass
    {
        public ticketReserv ticket;
        public schedule sch;
    }
}
