/*
 * Registers users and checks whether a login name is already taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace melveRex.Models
{
    public class SignUpRepository : ISignUpRepository
    {
        public void onSignUp(User s) {
            using (Database1Entities db = new Database1Entities())
            {
                // Every sign-up is stored with category "user", replacing any value the caller
                // set.
                s.category = "user";
                db.Users.Add(s);
                db.SaveChanges();
            } 
        }

        public bool CheckUserName(string userName) {
            using (Database1Entities db = new Database1Entities())
            {
                List<User> x = (from y in db.Users
                                where y.userId == userName
                                select y).ToList();
                // True means at least one user already has this userId, so the name is taken.
                // False means it is free.
                if (x.Count() < 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }    
    }
}
