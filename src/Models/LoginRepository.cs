/*
 * Returns the users whose stored userId and userPassword both equal the given values, as a list
 * that is empty when nothing matches.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Objects;
using System.Linq;
using System.Web;

namespace melveRex.Models
{
    public class LoginRepository : ILoginRepository
    {
        public List<User> login(string id, string password) {

            using (Database1Entities db = new Database1Entities()) {
                List<User> Userlist = (from x in db.Users
                                     where x.userPassword == password
                                     where x.userId == id
                                     select x).ToList(); 
                return Userlist;
            }
        }
    }
    
}
