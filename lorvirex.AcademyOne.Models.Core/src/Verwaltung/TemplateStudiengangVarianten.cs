/*
 * Entity for a variant of a TemplateStudiengang, with duration, total fee, care period and online
 * registration settings. Variants are referenced by Anmeldung, StudentAkten, StudentKur,
 * TemplateStudiengangModule, variant locations and variant progress plans. Those collections start
 * empty so code can add to them without null checks. The child classes name their navigation back
 * to this class differently: StudiengangVarianteNavigation, Variante or Varianten.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangVarianten")]
public partial class TemplateStudiengangVarianten
{
    [Key]
    public int Id { get; set; }

    public bool? Aktiv { get; set; }

    public string Name { get; set; } = null!;

    public string? Beschreibung { get; set; }

    public bool? DeleteVeranstaltungBuchungen { get; set; }

    /// <summary>
    /// There is no Required attribute, but the non-nullable string type with null! still makes EF
    /// treat the column as required when nullable reference types are on.
    /// </summary>
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    public int? DauerMonate { get; set; }

    /// <summary>
    /// decimal(18, 2) keeps two decimal places, so a value such as 1234.567 is rounded to 1234.57
    /// when saved.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal? GesamtGebuehr { get; set; }

    /// <summary>
    /// The flag and BetreuungszeitraumMonate are separate nullable columns, and nothing here keeps
    /// them consistent.
    /// </summary>
    public bool? HatBetreuungszeitraum { get; set; }

    public int? BetreuungszeitraumMonate { get; set; }

    public bool? IstStandard { get; set; }

    public int? Kostenstelle { get; set; }

    public bool? OnlineAnmeldungGesperrt { get; set; }

    public string? HinweisTextGebuehr { get; set; }

    public bool? Ausbildungsstudiengang { get; set; }

    public string? OnlineAnmeldungName { get; set; }

    /// <summary>
    /// Capped at 50 characters.
    /// </summary>
    [StringLength(50)]
    public string? VariantenCode { get; set; }

    public bool? RatenDeaktiviert { get; set; }

    [InverseProperty("StudiengangVarianteNavigation")]
    public virtual ICollection<Anmeldung> Anmeldungs { get; set; } = new List<Anmeldung>();

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangVariantens")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;

    /// <summary>
    /// This InverseProperty names Variante on StudentAkten, not StudiengangVarianteNavigation as on
    /// the other children.
    /// </summary>
    [InverseProperty("Variante")]
    public virtual ICollection<StudentAkten> StudentAktens { get; set; } = new List<StudentAkten>();

    [InverseProperty("StudiengangVarianteNavigation")]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();

    [InverseProperty("StudiengangVarianteNavigation")]
    public virtual ICollection<TemplateStudiengangModule> TemplateStudiengangModules { get; set; } = new List<TemplateStudiengangModule>();

    [InverseProperty("Variante")]
    public virtual ICollection<TemplateStudiengangVariantenStandorte> TemplateStudiengangVariantenStandortes { get; set; } = new List<TemplateStudiengangVariantenStandorte>();

    /// <summary>
    /// Paired with the navigation named Varianten on TemplateStudiengangVariantenVerlaufsplan.
    /// </summary>
    [InverseProperty("Varianten")]
    public virtual ICollection<TemplateStudiengangVariantenVerlaufsplan> TemplateStudiengangVariantenVerlaufsplans { get; set; } = new List<TemplateStudiengangVariantenVerlaufsplan>();
}
