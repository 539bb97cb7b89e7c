/*
 * Entity assigning a Voraussetzungen entry to a TemplateStudiengang. It carries flags for Pflicht,
 * Upload and OnlineAnmeldung, an optional Zulassungswege link, and a collection of
 * StudentVoraussetzungens that refer back to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangVoraussetzungen")]
public partial class TemplateStudiengangVoraussetzungen
{
    [Key]
    public int TemplateStudiengangVoraussetzungId { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    /// <summary>
    /// A plain int? with no navigation here, so no variant relationship comes from this class.
    /// </summary>
    public int? TemplateStudiengangVariante { get; set; }

    public int VoraussetzungId { get; set; }

    public int? Ranking { get; set; }

    /// <summary>
    /// Pflicht, Upload and OnlineAnmeldung are non-nullable bools, so new rows default to false.
    /// </summary>
    public bool Pflicht { get; set; }

    public bool Upload { get; set; }

    public bool OnlineAnmeldung { get; set; }

    /// <summary>
    /// A required int with no navigation in this class.
    /// </summary>
    public int VoraussetzungTyp { get; set; }

    public int? ZulassungswegId { get; set; }

    public bool? Gesperrt { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangVoraussetzungens")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;

    [ForeignKey("VoraussetzungId")]
    [InverseProperty("TemplateStudiengangVoraussetzungens")]
    public virtual Voraussetzungen Voraussetzung { get; set; } = null!;

    /// <summary>
    /// Optional, because ZulassungswegId is nullable.
    /// </summary>
    [ForeignKey("ZulassungswegId")]
    [InverseProperty("TemplateStudiengangVoraussetzungens")]
    public virtual Zulassungswege? Zulassungsweg { get; set; }

    /// <summary>
    /// Starts empty. Each StudentVoraussetzungen names this row through its
    /// TemplateStudiengangVoraussetzung navigation.
    /// </summary>
    [InverseProperty("TemplateStudiengangVoraussetzung")]
    public virtual ICollection<StudentVoraussetzungen> StudentVoraussetzungens { get; set; } = new List<StudentVoraussetzungen>();
}
