/*
 * Configures how Entity Framework Core maps student course enrolments and their grades to database
 * tables, and offers a list of culture display names. OnModelCreating sets composite keys,
 * database default values and foreign-key relationships for the enrolment and grade entities. The
 * grade entity uses the same two-part key as the enrolment it belongs to. The culture list is read
 * once into a static field and projected to display names whenever it is requested.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class A1VerwaltungContext : DbContext
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<StudentKur>(entity =>
        {
            // An enrolment is identified by the pair of student and course key, so one student can
            // hold each course only once.
            entity.HasKey(e => new { e.STUDID, e.KURSKEY }).HasName("StudentKurs$PrimaryKey");
            // The defaults below are database defaults: on insert, EF omits a property still at
            // its CLR default, so the column's configured value applies instead.
            entity.Property(e => e.AZVW)
                .HasDefaultValue(false);
			entity.Property(e => e.Abschlussbescheinigung)
                .HasDefaultValue(false);
            entity.Property(e => e.AnzahlUrlaubsSemester).HasDefaultValue(0);
            entity.Property(e => e.Archiv).HasDefaultValue(false);
            entity.Property(e => e.BerufserfahrungNachgewiesen).HasDefaultValue(false);
            entity.Property(e => e.Doppelanmeldung).HasDefaultValue(false);
            entity.Property(e => e.EAFristNotified)
              .HasDefaultValue(false);
            // Because false is the CLR default for bool, an enrolment inserted with this flag set
            // to false still receives true from the database.
            entity.Property(e => e.IsInternerTeilnehmer)
              .HasDefaultValue(true);
            entity.Property(e => e.KuendigungArt)
                .HasDefaultValue(0);
            entity.Property(e => e.Lerngruppe)
                .HasDefaultValue(false);
            entity.Property(e => e.Mahnsonderfall).HasDefaultValue(false);
            entity.Property(e => e.NeueZahlung).HasDefaultValue(false);
            entity.Property(e => e.Online).HasDefaultValue(false);
            entity.Property(e => e.ProbeStudium).HasDefaultValue(false);
            entity.Property(e => e.RabattEinmalzahler)
                .HasDefaultValue(0f);
            entity.Property(e => e.STA_Rechnung)
                .HasDefaultValue(0);
            entity.Property(e => e.STA_Versand)
                .HasDefaultValue(0);
            entity.Property(e => e.SozialID)
                .HasDefaultValue(0)
                .IsFixedLength();
            // Fixed length pads the stored code to the column width, so comparisons may see
            // trailing spaces on a short value such as "n".
            entity.Property(e => e.StatusID)
                .HasDefaultValue("n")
                .IsFixedLength();

            entity.Property(e => e.VBGPflicht).HasDefaultValue(false);
            entity.Property(e => e.WunschErmaessigung).HasDefaultValue(false);
            entity.Property(e => e.ZahlformID).HasDefaultValue(0);
            // As with the flag above, a value of 0 here is treated as unset on insert and the
            // database stores 1.
            entity.Property(e => e.ZahlungsweiseID).HasDefaultValue(1);
            entity.Property(e => e.gemahnt).HasDefaultValue(false);
            entity.Property(e => e.nachweiserm).HasDefaultValue(false);

            entity.HasOne(d => d.AusbilderNavigation).WithMany(p => p.StudentKurAusbilderNavigations).HasConstraintName("FK_StudentKurs_Person");
            // With ClientSetNull, deleting a course clears the key only on enrolments EF is
            // tracking; the database itself does not cascade or null the column.
            entity.HasOne(d => d.KURSKEYNavigation).WithMany(p => p.StudentKurs)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("StudentKurs$KursStudentKurs");
            entity.HasOne(d => d.KostentraegerPersonNavigation).WithMany(p => p.StudentKurKostentraegerPersonNavigations).HasConstraintName("FK_Kostentraeger_Person");
            entity.HasOne(d => d.KuendigungsGrundNavigation).WithMany(p => p.StudentKurs).HasConstraintName("FK_StudentKurs_KuendigungsGruende");
            entity.HasOne(d => d.RabattPartnerNavigation).WithMany(p => p.StudentKurs).HasConstraintName("StudentKurs$FK1_StudentKurs_Rabattpartner");
            entity.HasOne(d => d.STUD).WithMany(p => p.StudentKurs)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_StudentKurs_Student");
            entity.HasOne(d => d.Sozial).WithMany(p => p.StudentKurs).HasConstraintName("FK_StudentKurs_Sozialstatus");
            entity.HasOne(d => d.Status).WithMany(p => p.StudentKurs)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_StudentKurs_Status");
            // SetNull also applies in the database, so deleting a student file nulls the link on
            // all its enrolments, tracked or not.
            entity.HasOne(d => d.StudentAkten).WithMany(p => p.StudentKurs)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("FK_StudentKurs_StudentAkten");
            entity.HasOne(d => d.StudiengangVarianteNavigation).WithMany(p => p.StudentKurs).HasConstraintName("FK_StudentKurs_TemplateStudiengangVarianten");
            entity.HasOne(d => d.VertragspartnerNavigation).WithMany(p => p.StudentKurVertragspartnerNavigations).HasConstraintName("FK_StudentKurs_Person1");
            entity.HasOne(d => d.Zahlform).WithMany(p => p.StudentKurs).HasConstraintName("FK_StudentKurs_Zahlform");
            entity.HasOne(d => d.Zahlungsweise).WithMany(p => p.StudentKurs).HasConstraintName("FK_StudentKurs_Zahlungsweise");
            entity.HasOne(d => d.aktBankNavigation).WithMany(p => p.StudentKurs).HasConstraintName("StudentKurs$BankverbindungStudentKurs");
        });

        modelBuilder.Entity<StudentKursNote>(entity =>
        {
            // Reusing the enrolment's key columns allows at most one grade row per enrolment.
            entity.HasKey(sn => new { sn.STUDID, sn.KURSKEY }).HasName("StudentKursNote$PrimaryKey");

            entity.Property(e => e.Note)
              .HasDefaultValue(0f);
            entity.Property(e => e.manuell).HasDefaultValue(false);

            // Pairs each grade with exactly one enrolment through a one-to-one relationship.
            entity.HasOne(d => d.StudentKur).WithOne(t => t.StudentKursNote).HasConstraintName("FK_StudentKursNote_StudentKurs");
        });
    }

    /// <summary>
    /// Filled once when the type is initialised; cultures that become available later do not
    /// appear.
    /// </summary>
    private static readonly System.Globalization.CultureInfo[] cultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures);

    public static IEnumerable<string> GetAvailableCultures()
    {
        // The projection is lazy, so display names are computed at enumeration and follow the
        // current UI culture at that moment.
        var translationCultures = cultures
            .Select(x => x.DisplayName);
        return translationCultures ?? Array.Empty<string>();
    }
}
