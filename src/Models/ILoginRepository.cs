/*
 * Declares a login lookup that returns the matching User records as a list.
 */
using System.Collections.Generic;
using System.Web;

namespace melveRex.Models
{
    public interface ILoginRepository
    {
        List<User> login(string id, string password);
    }
}
