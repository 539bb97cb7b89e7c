/*
 * Entity for protocol entries of a TemplateStudiengang. Each entry stores who made it
 * (Sachbearbeiter), when (EintragDatum), the before and after values as text, and an optional
 * ProtokollArt code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangProtokolle")]
public partial class TemplateStudiengangProtokolle
{
    [Key]
    public int TemplateStudiengangProtokollId { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    /// <summary>
    /// Capped at 50 characters.
    /// </summary>
    [StringLength(50)]
    public string? Sachbearbeiter { get; set; }

    public DateTime? EintragDatum { get; set; }

    /// <summary>
    /// WertVorher, WertNachher and Sonstiges have no length attribute, so generated schema makes
    /// them unbounded text.
    /// </summary>
    public string? WertVorher { get; set; }

    public string? WertNachher { get; set; }

    /// <summary>
    /// A plain int? with no navigation in this class.
    /// </summary>
    public int? ProtokollArt { get; set; }

    public string? Sonstiges { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangProtokolles")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;
}
