/*
 * Describes a contact person of a Bildungspartner, with address, login and mail settings and a
 * required parent set through BPID. Collections hold the link, search, quota, module and match
 * rows that point back to the contact. The get-only greeting properties at the end build German
 * salutations from Anrede, Vorname and Name. Because they have no setter, EF Core's conventions do
 * not map them to columns.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerKontakte")]
public partial class BildungspartnerKontakte
{
    [Key]
    public int IdBpContact { get; set; }

    public bool IsAusbilder { get; set; }

    public bool SendReportPerMail { get; set; }

    [StringLength(300)]
    public string? Email { get; set; }

    [StringLength(300)]
    public string? ReportEmail { get; set; }

    [StringLength(300)]
    public string? Telefon { get; set; }

    [StringLength(300)]
    public string? Anrede { get; set; }

    [StringLength(300)]
    public string? Vorname { get; set; }

    [StringLength(300)]
    public string? Name { get; set; }

    [StringLength(300)]
    public string? Benutzername { get; set; }

    [StringLength(300)]
    public string? Passwort { get; set; }

    public string? Bemerkung { get; set; }

    public bool? PraxisberichteGesperrt { get; set; }

    [StringLength(300)]
    public string? Firmenname { get; set; }

    public bool? IsPublished { get; set; }

    [StringLength(255)]
    public string? Strasse { get; set; }

    [StringLength(50)]
    public string? Plz { get; set; }

    [StringLength(50)]
    public string? Ort { get; set; }

    /// <summary>
    /// Non-nullable, so every contact must belong to one Bildungspartner. BP below is the
    /// navigation for this key.
    /// </summary>
    public int BPID { get; set; }

    public bool? UseAnmeldungMatching { get; set; }

    [InverseProperty("BPContact")]
    public virtual ICollection<BildungspartnerKontaktAzubi> BildungspartnerKontaktAzubis { get; set; } = new List<BildungspartnerKontaktAzubi>();

    [InverseProperty("BPKontakt")]
    public virtual ICollection<BildungspartnerKontaktBewerberSuche> BildungspartnerKontaktBewerberSuches { get; set; } = new List<BildungspartnerKontaktBewerberSuche>();

    [InverseProperty("BPK")]
    public virtual ICollection<BildungspartnerKontaktKontingente> BildungspartnerKontaktKontingentes { get; set; } = new List<BildungspartnerKontaktKontingente>();

    [InverseProperty("BildungspartnerKontakt")]
    public virtual ICollection<BildungspartnerKontaktModule> BildungspartnerKontaktModules { get; set; } = new List<BildungspartnerKontaktModule>();

    [ForeignKey("BPID")]
    [InverseProperty("BildungspartnerKontaktes")]
    public virtual Bildungspartner BP { get; set; } = null!;

    [InverseProperty("BPKontakt")]
    public virtual ICollection<StudentAktenBPKontaktBewerberMatch> StudentAktenBPKontaktBewerberMatches { get; set; } = new List<StudentAktenBPKontaktBewerberMatch>();

    /// <summary>
    /// Only the exact, case-sensitive string "Frau" selects the female form. Any other Anrede,
    /// including null or "frau", gives the male form; for example, Anrede null and Vorname "Eva"
    /// give "Lieber Eva".
    /// </summary>
    public string InformelleAnredeVorname => Anrede == "Frau" ? "Liebe " + Vorname : "Lieber " + Vorname;
    public string InformelleAnredeNachname => Anrede == "Frau" ? "Liebe Frau " + Name : "Lieber Herr " + Name;
    /// <summary>
    /// A null Vorname or Name is concatenated as an empty string. For example, Anrede "Frau",
    /// Vorname null and Name "Roth" give "Liebe Frau  Roth" with two spaces.
    /// </summary>
    public string InformelleAnredeVorUndNachname => Anrede == "Frau" ? "Liebe Frau " + Vorname + " " + Name : "Lieber Herr " + Vorname + " " + Name;
    public string InformellerVorUndNachname => Anrede == "Frau" ? "Liebe " + Vorname + " " + Name : "Lieber " + Vorname + " " + Name;
    public string FormelleAnrede => Anrede == "Frau" ? "Sehr geehrte Frau " + Name : "Sehr geehrter Herr " + Name;
    /// <summary>
    /// Interpolation writes null as empty text, so Anrede null, Vorname "Eva" and Name "Roth" give
    /// " Eva Roth" with a leading space.
    /// </summary>
    public string AnredeVornameName => $"{Anrede} {Vorname} {Name}";
}
