/*
 * Entity Framework context over four tables, bound to the connection string named
 * Database1Entities.
 */
namespace melveRex.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Objects;
    
    public class Database1Entities : DbContext
    {
        public Database1Entities()
            : base("name=Database1Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops code-first model building, so the mapping must come from the
            // model named in that connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<User> Users { get; set; }
        public DbSet<flight> flights { get; set; }
        public DbSet<schedule> schedules { get; set; }
        public DbSet<ticketReserv> ticketReservs { get; set; }
    }
}
