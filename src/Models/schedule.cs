/*
 * Entity for one dated trip between two airports, with a fare for each class. An isValid of 1
 * marks it active and 0 marks it removed.
 */
namespace melveRex.Models
{
    using System;
    using System.Collections.Generic;
    
    public class schedule
    {
        public schedule()
        {
            // Starting with an empty set lets reservations be added without a null check.
            this.ticketReservs = new HashSet<ticketReserv>();
        }
    
        public int Id { get; set; }
        public string sourceAirport { get; set; }
        public string destinstionAirport { get; set; }
        public Nullable<int> flightNo { get; set; }
        public string date { get; set; }
        public string time { get; set; }
        public Nullable<int> isValid { get; set; }
        public Nullable<int> economyClassFare { get; set; }
        public Nullable<int> firstClassFare { get; set; }
    
        public virtual flight flight { get; set; }
        public virtual ICollection<ticketReserv> ticketReservs { get; set; }
    }
}
