/*
 * Declares profile lookups keyed by a string, a profile update, and a reservation history lookup.
 */
using System.Collections.Generic;
using System.Web;

namespace melveRex.Models
{
    public interface IUserProfRepository
    {
        List<User> EditProfie(string s);
        void update(User s);
        List<User> viewProfile(string s);
        List<historyClass> viewHistory(string s);
    }
}
