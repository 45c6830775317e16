/*
 * Lists, adds and soft-deletes schedules, each call in its own short-lived context. A schedule
 * counts as active while isValid is 1: onAdd sets it, onDelete clears it to 0, and both list
 * methods return only active rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace melveRex.Models
{
    public class ScheduleRepository : IScheduleRepository
    {
        public List<schedule> viewShedule()
        {
            using (Database1Entities db = new Database1Entities())
            {
                List<schedule> shedulList = (from x in db.schedules where x.isValid == 1 select x).ToList();
                return shedulList;
            }
        }

        public void onAdd(schedule s)
        {
            using (Database1Entities db = new Database1Entities())
            {
                // Makes the new schedule active no matter what the caller set.
                s.isValid = 1;
                db.schedules.Add(s);
                db.SaveChanges();
            }  
        }

        public List<schedule> deleteShedule()
        {
            using (Database1Entities db = new Database1Entities())
            {
                List<schedule> shedulList = (from x in db.schedules where x.isValid == 1 select x).ToList();
                return shedulList;
            }
        }


        public void onDelete(int Id)
        {
            using (Database1Entities db = new Database1Entities())
            {
                // First throws when the Id is not found.
                schedule s = (from x in db.schedules where x.Id == Id select x).First();
                s.isValid = 0;
                db.SaveChanges();
            }
        }
    }
}
