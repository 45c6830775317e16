/*
 * Entity for a login account. login matches userId and userPassword, and sign-up sets category to
 * "user".
 */
namespace melveRex.Models
{
    using System;
    
    public class User
    {
        public int Id { get; set; }
        public string userId { get; set; }
        public string userPassword { get; set; }
        public string category { get; set; }
        public string name { get; set; }
        public string sex { get; set; }
        public Nullable<int> age { get; set; }
        public string email { get; set; }
        public string image { get; set; }
    }
}
