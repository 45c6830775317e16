/*
 * Plain data holder with public fields for fares, capacities, a schedule id, a quantity and a
 * class string; it has no logic.
 */
using System.Web;
using System.Web.Mvc;

namespace melveRex.Models
{
    public class BookingClass
    {
        public int firstfare;
        public int ecofare;
        public int ecap;
        public int firstcap;
        public int sheduleId;
        public int quantity;
        public string flightclass;
    }
}
