/*
 * Entity holding a flight's seat capacity for each class, with the schedules that use it.
 * onBooking checks sold seats against these caps.
 */
namespace melveRex.Models
{
    using System;
    using System.Collections.Generic;
    
    public class flight
    {
        public flight()
        {
            this.schedules = new HashSet<schedule>();
        }
    
        public int Id { get; set; }
        public Nullable<int> economyClassCap { get; set; }
        public Nullable<int> firstClassCap { get; set; }
    
        public virtual ICollection<schedule> schedules { get; set; }
    }
}
