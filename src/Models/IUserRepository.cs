/*
 * Declares user administration: listing, search by string id, lookup by integer id, update, delete
 * and add, with listings returning User lists.
 */
using System.Collections.Generic;
using System.Web;

namespace melveRex.Models
{
    public interface IUserRepository
    {
        List<User> ViewUser();
        List<User> searchById(string id);
        List<User> DeleteUser();
        void onDelete(int Id);
        List<User> onEdit(int Id);
        void update(User s);
        List<User> EditUser();
        void onAdd(User s);
    }
}
