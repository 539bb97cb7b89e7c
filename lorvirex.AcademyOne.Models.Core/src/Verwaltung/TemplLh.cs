/*
 * Entity for one TemplLh row, with scalar columns and navigations to a Lehrform, to the
 * TemplateStudiengang matched by Studgangkey, and to collections of LH and
 * TemplateStudiengangDokumente. Non-nullable strings start as null! only to satisfy the compiler,
 * so code creating a new instance must assign them before saving.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class TemplLh
{
    public int Id { get; set; }

    public string Studgangkey { get; set; } = null!;

    public string Bez { get; set; } = null!;

    public string LehrformId { get; set; } = null!;

    public string Druckvorstufe { get; set; } = null!;

    public short Monat { get; set; }

    public int? Tag { get; set; }

    public bool? Aktuell { get; set; }

    public bool? Deleted { get; set; }

    public int? Pages { get; set; }

    public string? DruckvorstufePfad { get; set; }

    public string? Beschreibung { get; set; }

    public Guid? ModulLehreinheitTemplateId { get; set; }

    public int? GewichtInGramm { get; set; }

    public bool? Lernblitz { get; set; }

    /// <summary>
    /// The empty HashSet lets code add LH items without a null check. Adding the same instance
    /// twice is ignored.
    /// </summary>
    public virtual ICollection<LH> Lh { get; set; } = new HashSet<LH>();

    /// <summary>
    /// The navigation is declared non-null, which matches the required LehrformId string.
    /// </summary>
    public virtual Lehrform Lehrform { get; set; } = null!;

    public virtual TemplateStudiengang StudgangkeyNavigation { get; set; } = null!;

    public virtual ICollection<TemplateStudiengangDokumente> TemplateStudiengangDokumente { get; set; } = new HashSet<TemplateStudiengangDokumente>();
}
