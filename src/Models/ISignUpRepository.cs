/*
 * Declares user registration and a boolean check on a user name.
 */
using System.Web;

namespace melveRex.Models
{
    public interface ISignUpRepository
    {
        void onSignUp(User s);
        bool CheckUserName(string userName);

    }
}
