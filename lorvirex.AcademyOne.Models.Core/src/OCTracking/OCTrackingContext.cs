/*
 * An Entity Framework Core context for the tracking tables. It exposes Event and EventTyp and maps
 * their keys, column names, lengths and the foreign key between them. All connection settings come
 * from the options passed to the constructor. By convention the tables take the DbSet names.
 */
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.OCTracking
{
    public class OCTrackingContext : DbContext
    {
        public OCTrackingContext(DbContextOptions<OCTrackingContext> options)
            : base(options)
        {
        }

        public virtual DbSet<Event> Event { get; set; }
        public virtual DbSet<EventTyp> EventTyp { get; set; }

        /// <summary>
        /// Left empty, so the context depends entirely on the options handed in, for example by
        /// dependency injection.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Event>(entity =>
            {
                entity.HasKey(e => e.Idevent);

                entity.Property(e => e.Idevent)
                    .HasColumnName("IDEvent");

                // Stored as SQL datetime rather than the provider's default type for DateTime.
                entity.Property(e => e.Date).HasColumnType("datetime");

                entity.Property(e => e.IdeventTyp).HasColumnName("IDEventTyp");

                entity.Property(e => e.KursId)
                    .HasColumnName("KursID")
                    .HasMaxLength(50);

                entity.Property(e => e.Value).HasMaxLength(250);

                // Each event belongs to at most one type and each type lists its events, joined on
                // IdeventTyp under the fixed constraint name.
                entity.HasOne(d => d.IdeventTypNavigation)
                    .WithMany(p => p.Event)
                    .HasForeignKey(d => d.IdeventTyp)
                    .HasConstraintName("FK_Event_EventTyp");
            });

            modelBuilder.Entity<EventTyp>(entity =>
            {
                entity.HasKey(e => e.IdeventTyp);

                entity.Property(e => e.IdeventTyp)
                    .HasColumnName("IDEventTyp");

                entity.Property(e => e.EventName)
                    .IsRequired()
                    .HasMaxLength(160);
            });
        }
    }
}
