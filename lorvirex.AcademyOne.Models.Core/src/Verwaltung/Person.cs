/*
 * Entity for the Person table that pairs stored personal data with computed greeting and name
 * strings. The greeting properties built from Liebe/Lieber or Sehr geehrte/Sehr geehrter choose
 * the first form only when Anrede equals 1. Any other value, including null, gets the second form.
 * Anrede, Titel and Zulassungsweg are nullable foreign keys to lookup entities. The collections
 * hold Adresse, Bankverbindung, Kontaktdaten and Student rows, plus StudentKur rows that reference
 * this person in three separate roles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Person")]
[Index("Anrede", Name = "Person$FK_PersonAnrede")]
[Index("Titel", Name = "Person$FK_PersonTitel")]
[Index("PID", Name = "Person$PID")]
public class Person
{
    /// <summary>
    /// Ignores Anrede entirely. A null Vorname concatenates as empty and yields "Hallo ".
    /// </summary>
    public string AnredeHalloVorname => "Hallo " + Vorname;

    /// <summary>
    /// Example: Anrede 1 with Vorname "Kim" gives "Liebe Kim". Anrede null, 0 or 2 gives "Lieber
    /// Kim". The four properties below apply the same test to other name parts.
    /// </summary>
    public string InformelleAnredeVorname => ((Anrede ?? 0) == 1 ? "Liebe " : "Lieber ") + Vorname;

    public string InformelleAnredeNachname => ((Anrede ?? 0) == 1 ? "Liebe Frau " : "Lieber Herr ") + Nachname;

    public string InformelleAnredeVorUndNachname => ((Anrede ?? 0) == 1 ? "Liebe Frau " : "Lieber Herr ") + Vorname + " " + Nachname;

    public string InformellerVorUndNachname => ((Anrede ?? 0) == 1 ? "Liebe " : "Lieber ") + Vorname + " " + Nachname;

    /// <summary>
    /// Adds the title text between the greeting and the names when a title is set and loaded.
    /// </summary>
    public string InformellerTitelVorUndNachname
    {
        get
        {
            // Takes the title branch only when Titel is positive and TitelNavigation is not null.
            // Otherwise it returns InformellerVorUndNachname, so no empty title slot appears.
            // Example: Anrede 2, title "Dr.", Vorname "Kim", Nachname "Berg" give "Lieber Dr. Kim
            // Berg".
            if (Titel.HasValue && Titel > 0 && TitelNavigation != null) return ((Anrede ?? 0) == 1 ? "Liebe " : "Lieber ") + TitelNavigation.Titel + " " + Vorname + " " + Nachname;
            else return InformellerVorUndNachname;
        }
    }

    public string FormelleAnrede => ((Anrede ?? 0) == 1 ? "Sehr geehrte Frau " : "Sehr geehrter Herr ") + Nachname;

    /// <summary>
    /// A null AnredeNavigation becomes an empty string, but the separating space stays. Without it
    /// the result therefore starts with a space.
    /// </summary>
    public string AnredeVornameName => $"{AnredeNavigation?.Anrede ?? ""} {Vorname} {Nachname}";

    /// <summary>
    /// Same pattern with two optional parts. When both navigations are null, the result begins with
    /// two spaces before the Vorname.
    /// </summary>
    public string VollerName => $"{AnredeNavigation?.Anrede ?? ""} {TitelNavigation?.Titel ?? ""} {Vorname} {Nachname}";

    /// <summary>
    /// Returns the first element of Kontaktdatens in the collection's enumeration order, or null
    /// when the collection is empty. It does not choose among several entries by any field.
    /// </summary>
    public Kontaktdaten PrimaerKontaktdaten => (Kontaktdatens.Count > 0) ? Kontaktdatens.FirstOrDefault() : null;

    [Key]
    public int PID { get; set; }

    public int? Titel { get; set; }

    public int? Anrede { get; set; }

    [StringLength(50)]
    public string Vorname { get; set; }

    [StringLength(50)]
    public string Nachname { get; set; }

    [Precision(0)]
    public DateTime? GebDat { get; set; }

    [Precision(0)]
    public DateTime? GebKarte { get; set; }

    public string Profilbeschreibung { get; set; }

    [StringLength(255)]
    public string Bild { get; set; }

    [StringLength(255)]
    public string Geburtsort { get; set; }

    public string Schulabschluss { get; set; }

    public string ErlernterBeruf { get; set; }

    [StringLength(50)]
    public string SchulabschlussNote { get; set; }

    /// <summary>
    /// Not nullable, so a Person created in code starts with 0 months.
    /// </summary>
    public int BerufserfahrungMonate { get; set; }

    [StringLength(150)]
    public string Staatsangehoerigkeit { get; set; }

    public bool? AbsolviertesPraktikum { get; set; }

    public bool? BerufspraktischeTaetigkeit { get; set; }

    public int? Zulassungsweg { get; set; }

    [StringLength(150)]
    public string StaatsangehoerigkeitZwei { get; set; }

    [StringLength(50)]
    public string Geburtsname { get; set; }

    [ForeignKey("Anrede")]
    [InverseProperty("People")]
    public virtual lst_Anrede AnredeNavigation { get; set; }

    [InverseProperty("PIDNavigation")]
    public virtual ICollection<Adresse> Adresses { get; set; } = new List<Adresse>();

    [ForeignKey("Titel")]
    [InverseProperty("People")]
    public virtual lst_Titel TitelNavigation { get; set; }

    [InverseProperty("PIDNavigation")]
    public virtual ICollection<Bankverbindung> Bankverbindungs { get; set; } = new List<Bankverbindung>();

    [InverseProperty("PIDNavigation")]
    public virtual ICollection<Kontaktdaten> Kontaktdatens { get; set; } = new List<Kontaktdaten>();

    [InverseProperty("AusbilderNavigation")]
    public virtual ICollection<StudentKur> StudentKurAusbilderNavigations { get; set; } = new List<StudentKur>();

    [InverseProperty("KostentraegerPersonNavigation")]
    public virtual ICollection<StudentKur> StudentKurKostentraegerPersonNavigations { get; set; } = new List<StudentKur>();

    [InverseProperty("VertragspartnerNavigation")]
    public virtual ICollection<StudentKur> StudentKurVertragspartnerNavigations { get; set; } = new List<StudentKur>();

    [InverseProperty("PIDNavigation")]
    public virtual ICollection<Student> Students { get; set; } = new List<Student>();

    [ForeignKey("Zulassungsweg")]
    [InverseProperty("People")]
    public virtual Zulassungswege ZulassungswegNavigation { get; set; }
}
