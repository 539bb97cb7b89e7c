/*
 * Stores one search filter of a contact, made of an optional postcode and an optional
 * six-character course key, and attached to exactly one BildungspartnerKontakte row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerKontaktBewerberSuche")]
public partial class BildungspartnerKontaktBewerberSuche
{
    [Key]
    public int BildungspartnerKontaktBewerberSucheId { get; set; }

    public int BPKontaktId { get; set; }

    [StringLength(50)]
    public string? PLZ { get; set; }

    [StringLength(6)]
    public string? STUDGANGKEY { get; set; }

    /// <summary>
    /// BPKontaktId is a non-nullable int, so this relationship is required. The null! only silences
    /// the compiler until EF Core loads the navigation.
    /// </summary>
    [ForeignKey("BPKontaktId")]
    [InverseProperty("BildungspartnerKontaktBewerberSuches")]
    public virtual BildungspartnerKontakte BPKontakt { get; set; } = null!;

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("BildungspartnerKontaktBewerberSuches")]
    public virtual TemplateStudiengang? STUDGANGKEYNavigation { get; set; }
}
