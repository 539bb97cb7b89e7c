using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Forum.Model
{
    /// <summary>
    /// Forum database: its users and the private messages between them.
    /// </summary>
    public class A1ForumContext : DbContext
    {
        public A1ForumContext(DbContextOptions<A1ForumContext> options)
            : base(options)
        {
        }

        public virtual DbSet<ForumUsers> ForumUsers { get; set; }
        public virtual DbSet<ForumPersonalMessages> ForumPersonalMessages { get; set; }
    }
}
