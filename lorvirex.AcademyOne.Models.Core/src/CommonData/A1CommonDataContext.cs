/*
 * Maps a country table, a postcode table and four place tables onto an Entity Framework Core
 * context, so callers can query them through the DbSet properties. The constructor's options
 * supply the database provider and connection. When EF Core builds the model, OnModelCreating sets
 * collation, keys, indexes, table names and column types. Laender and PLZ have keys and can be
 * saved. The at, ch, de and li sets are keyless and can only be read.
 */
using lorvirex.AcademyOne.Models.Core.CommonData;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.CommonData
{
    public class A1CommonDataContext : DbContext
    {
        /// <summary>
        /// The options are typed to this context and carry the provider and connection;
        /// base(options) hands them to DbContext, since nothing else in this class configures a
        /// database.
        /// </summary>
        public A1CommonDataContext(DbContextOptions<A1CommonDataContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Each set is virtual, so a derived or test context can override it; DbContext assigns the
        /// sets when it is constructed.
        /// </summary>
        public virtual DbSet<Laender> Laender { get; set; }
        public virtual DbSet<PLZ> PLZ { get; set; }
        public virtual DbSet<At> At { get; set; }
        /// <summary>
        /// The property is named Che although the entity is Ch, so queries go through context.Che.
        /// </summary>
        public virtual DbSet<Ch> Che { get; set; }
        public virtual DbSet<De> De { get; set; }
        public virtual DbSet<Li> Li { get; set; }

        /// <summary>
        /// Where a fluent setting here and a data annotation on an entity class set the same facet,
        /// the fluent setting wins.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {

            // Latin1_General_CI_AS is a SQL Server collation that is case-insensitive and
            // accent-sensitive, so 'ort' equals 'Ort' in server-side comparisons but 'a' does not
            // equal 'ä'; it applies when a database is created from this model.
            modelBuilder.HasAnnotation("Relational:Collation", "Latin1_General_CI_AS");

            modelBuilder.Entity<Laender>(entity =>
            {
                // The primary key is nonclustered and named aaaaaLaender_PK, so rows are not
                // stored in ID order and the clustered index stays free for another column.
                entity.HasKey(e => e.ID)
                    .HasName("aaaaaLaender_PK")
                    .IsClustered(false);

                // The unique index on Land makes a second row with the same name fail on insert,
                // and under the case-insensitive collation names that differ only in case clash
                // too; fill factor 90 leaves about a tenth of each index page free when the index
                // is built.
                entity.HasIndex(e => e.Land, "Land")
                    .IsUnique()
                    .HasFillFactor(90);
            });

            modelBuilder.Entity<PLZ>(entity =>
            {
                entity.HasKey(e => e.ID)
                    .HasName("aaaaaPLZ_PK")
                    .IsClustered(false);

                // A unique index named ID on the key column sits beside the primary key
                // constraint.
                entity.HasIndex(e => e.ID, "ID")
                    .IsUnique()
                    .HasFillFactor(90);

                // Ort and the PLZ column are indexed without uniqueness, so several rows may share
                // a place name or a postcode.
                entity.HasIndex(e => e.Ort, "Ort")
                    .HasFillFactor(90);

                entity.HasIndex(e => e.PLZ1, "PLZ")
                    .HasFillFactor(90);
            });

            modelBuilder.Entity<At>(entity =>
            {
                // Keyless: EF Core queries these rows but never tracks them, so SaveChanges cannot
                // insert, update or delete through this set.
                entity.HasNoKey();

                // Without this line the table name would come from the DbSet property, At.
                entity.ToTable("at");

                // IsUnicode(false) with HasMaxLength(50) gives a varchar(50) column on SQL Server,
                // so text is limited to the collation's code page.
                entity.Property(e => e.Bezirk)
                    .HasMaxLength(50)
                    .IsUnicode(false)
                    .HasColumnName("bezirk");

                entity.Property(e => e.Bundesland)
                    .HasMaxLength(50)
                    .IsUnicode(false)
                    .HasColumnName("bundesland");

                entity.Property(e => e.Gemeinde)
                    .HasMaxLength(50)
                    .IsUnicode(false)
                    .HasColumnName("gemeinde");

                entity.Property(e => e.Land)
                    .HasMaxLength(50)
                    .IsUnicode(false)
                    .HasColumnName("land");

                // decimal(13, 9) keeps 9 digits after the point and 4 before it, so 48.208174000
                // fits and any magnitude above 9999.999999999 does not.
                entity.Property(e => e.Latitude)
                    .HasColumnType("decimal(13, 9)")
                    .HasColumnName("latitude");

                entity.Property(e => e.Longitude)
                    .HasColumnType("decimal(13, 9)")
                    .HasColumnName("longitude");

                entity.Property(e => e.Ort)
                    .HasMaxLength(50)
                    .IsUnicode(false)
                    .HasColumnName("ort");

                entity.Property(e => e.Plz)
                    .HasMaxLength(50)
                    .IsUnicode(false)
                    .HasColumnName("plz");
            });

            modelBuilder.Entity<Ch>(entity =>
            {
                entity.HasNoKey();

                // This line matters most here: the DbSet property is Che, so without it the table
                // name would be Che.
                entity.ToTable("ch");

                entity.Property(e => e.Commune)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("commune");

                entity.Property(e => e.District)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("district");

                // Id maps to column id, but because the entity is keyless it is neither a key nor
                // required to be unique.
                entity.Property(e => e.Id).HasColumnName("id");

                entity.Property(e => e.Kanton)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("kanton");

                entity.Property(e => e.Kantoniso)
                    .HasMaxLength(5)
                    .IsUnicode(false)
                    .HasColumnName("kantoniso");

                // Land and Sprache are capped at 2 characters and Kantoniso at 5.
                entity.Property(e => e.Land)
                    .HasMaxLength(2)
                    .IsUnicode(false)
                    .HasColumnName("land");

                entity.Property(e => e.Latitude)
                    .HasColumnType("decimal(13, 9)")
                    .HasColumnName("latitude");

                entity.Property(e => e.Longitude)
                    .HasColumnType("decimal(13, 9)")
                    .HasColumnName("longitude");

                entity.Property(e => e.Ort)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("ort");

                entity.Property(e => e.Plz)
                    .HasMaxLength(4)
                    .IsUnicode(false)
                    .HasColumnName("plz");

                entity.Property(e => e.Sprache)
                    .HasMaxLength(2)
                    .IsUnicode(false)
                    .HasColumnName("sprache");
            });

            modelBuilder.Entity<De>(entity =>
            {
                entity.HasNoKey();

                entity.ToTable("de");

                entity.Property(e => e.Bundesland)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("bundesland");

                entity.Property(e => e.Kreis)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("kreis");

                entity.Property(e => e.Land)
                    .HasMaxLength(2)
                    .IsUnicode(false)
                    .HasColumnName("land");

                entity.Property(e => e.Landratsamt)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("landratsamt");

                // The de table uses decimal(13, 7), which gives 7 fractional and 6 integer digits,
                // unlike the (13, 9) coordinates of at, ch and li.
                entity.Property(e => e.Latitude)
                    .HasColumnType("decimal(13, 7)")
                    .HasColumnName("latitude");

                entity.Property(e => e.Longitude)
                    .HasColumnType("decimal(13, 7)")
                    .HasColumnName("longitude");

                entity.Property(e => e.Ort)
                    .HasMaxLength(64)
                    .IsUnicode(false)
                    .HasColumnName("ort");

                entity.Property(e => e.Ortsname)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("ortsname");

                entity.Property(e => e.Ortsnamezusatz)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("ortsnamezusatz");

                entity.Property(e => e.Ortsteil)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("ortsteil");

                entity.Property(e => e.Plz)
                    .HasMaxLength(5)
                    .IsUnicode(false)
                    .HasColumnName("plz");

                // No column type is given, so by convention the nullable int property maps to a
                // nullable int column.
                entity.Property(e => e.Postfach).HasColumnName("postfach");
            });

            modelBuilder.Entity<Li>(entity =>
            {
                entity.HasNoKey();

                entity.ToTable("li");

                entity.Property(e => e.Land)
                    .HasMaxLength(2)
                    .IsUnicode(false)
                    .HasColumnName("land");

                entity.Property(e => e.Latitude)
                    .HasColumnType("decimal(13, 9)")
                    .HasColumnName("latitude");

                entity.Property(e => e.Longitude)
                    .HasColumnType("decimal(13, 9)")
                    .HasColumnName("longitude");

                entity.Property(e => e.Ort)
                    .HasMaxLength(48)
                    .IsUnicode(false)
                    .HasColumnName("ort");

                entity.Property(e => e.Plz)
                    .HasMaxLength(4)
                    .IsUnicode(false)
                    .HasColumnName("plz");
            });

        }

    }
}
