/*
 * Reads and updates the User rows behind one user's profile and builds that user's reservation
 * history. Each method opens its own Database1Entities context in a using block, so nothing is
 * shared between calls. Lookups filter on the string userId, while update finds the row by its
 * integer Id. Results are materialised with ToList while the context is still open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace melveRex.Models
{
    public class UserProfRepository : IUserProfRepository
    {
        /// <summary>
        /// Returns every user whose userId equals s, or an empty list when none match.
        /// </summary>
        public List<User> EditProfie(string s)
        {
            using (Database1Entities entities = new Database1Entities())
            {
                var q = from x in entities.Users
                        where x.userId == s
                        select x;
                return q.ToList();
            }

        }
        //update user from user profile page
        public void update(User s)
        {
            using (Database1Entities entities = new Database1Entities())
            {
                // First throws InvalidOperationException when no row has s.Id, so the caller must
                // pass an existing Id; the loaded entity is tracked, so the assignments below are
                // saved by SaveChanges.
                var editeduser
                    = entities.Users.First(y => y.Id == s.Id);
                editeduser.name = s.name;
                editeduser.userPassword = s.userPassword;
                // A null image keeps the stored one, so a form with no new upload does not clear
                // the picture; the other fields are overwritten even when null.
                editeduser.image = s.image ?? editeduser.image;
                editeduser.email = s.email;
                entities.SaveChanges();

            }

        }
        public List<User> viewProfile(string s)
        {
            //select the user by his id to back to editUser page user data wich wae this user
            using (Database1Entities entities = new Database1Entities())
            {
                var q = from x in entities.Users
                        where x.userId == s
                        select x;
                return q.ToList();
            }
        }
        //view user reservation history
        public List<historyClass> viewHistory(string s)
        {
            using (Database1Entities entities = new Database1Entities())
            {
                //joing ticketReserv table with shedule table to take the flight values
                var q = from x in entities.ticketReservs
                        join a in entities.schedules
                        on x.sheduleId equals a.Id
                        where x.name == s
                        select new { x, a };
                // Pairs each ticket with its schedule in a historyClass for the view.
                var q2 = from n in q
                         select new historyClass
                         {
                             ticket = n.x,
                             sch = n.a
                         };

                return q2.ToList();

            }
        }
    }
}
