/*
 * Entity for a booking: schedule, seat count, class, passenger details and total payment. An
 * isValid of 1 is active and 0 is cancelled.
 */
namespace melveRex.Models
{
    using System;
    
    public class ticketReserv
    {
        public int Id { get; set; }
        /// <summary>
        /// onBooking sets this to -1 when no schedule had room.
        /// </summary>
        public Nullable<int> sheduleId { get; set; }
        public Nullable<int> quantity { get; set; }
        public string flightClass { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public Nullable<int> payment { get; set; }
        public Nullable<int> isValid { get; set; }
    
        public virtual schedule schedule { get; set; }
    }
}
