/*
 * Administers User rows: listing all users, searching by the string userId, and looking up,
 * updating, removing and inserting by the integer Id. Every method opens its own Database1Entities
 * context in a using block and materialises results with ToList before disposal, so no state is
 * shared between calls. ViewUser, DeleteUser and EditUser run the same unfiltered query and differ
 * only in which page calls them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace melveRex.Models
{
    public class UserRepository : IUserRepository
    {
        public UserRepository()
        { }
        //view all user
        public List<User> ViewUser()
        {
            using (Database1Entities entities = new Database1Entities())
            {
                var q = from x in entities.Users
                        select x;
                return q.ToList();
            }

          
        }
     // search user by id
        public List<User> searchById(string id)
        {
            using (Database1Entities entities = new Database1Entities())
            {
                // Filters on the string userId column rather than the integer Id, and returns an
                // empty list when nothing matches.
                var q = from x in entities.Users
                        where x.userId == id
                        select x;
                return q.ToList();
            }
          
        }
        //delete user method
        public List<User> DeleteUser()
        {
            using (Database1Entities entities = new Database1Entities())
            {
                var q = from x in entities.Users
                        select x;
                return q.ToList();
            }

        }
        //remove from from database
        public void onDelete(int Id)
        {
           
            using (Database1Entities entities = new Database1Entities())
            {
                var q = from x in entities.Users
                        where x.Id == Id
                        select x;
                // When no row has this Id the list is empty, and users[0] throws
                // ArgumentOutOfRangeException before anything is removed; on a match, Remove marks
                // the row deleted and SaveChanges issues the delete.
                List<User> users = q.ToList<User>();
                entities.Users.Remove(users[0]);
                entities.SaveChanges();
            }


        }
        //get the selected user
        public List<User> onEdit(int Id)
        {
            using (Database1Entities entities = new Database1Entities())
            {
                var q = from x in entities.Users
                        where x.Id == Id
                        select x;
                // The list is empty when no row has this Id, so callers must check its count
                // before indexing.
                List<User> users = q.ToList<User>();

                return users;


            }

        }
        //update selecte euser fromedit page
        public void update(User s)
        {
            using (Database1Entities entities = new Database1Entities())
            {
                // First throws InvalidOperationException when s.Id matches no row; the tracked
                // entity turns the assignments below into an update on SaveChanges.
                var Edit_user
                    = entities.Users.First(y => y.Id == s.Id);
                // Unlike the profile update, this one may change userId and leaves image
                // untouched.
                Edit_user.userId = s.userId;
                Edit_user.userPassword = s.userPassword;
                Edit_user.name = s.name;
                Edit_user.email = s.email;
                entities.SaveChanges();

            }
        }
       // view user 
        public List<User> EditUser()
        {
            using (Database1Entities entities = new Database1Entities())
            {
                var q = from x in entities.Users
                        select x;
              return q.ToList();

            }
           
        }
        //add new user
        public void onAdd(User s)
        {
            using(Database1Entities entities = new Database1Entities())
            {
                //selecting catgory=user for user
                s.category = "user";
                entities.Users.Add(s);
                entities.SaveChanges();
            }
        }

    }
}
