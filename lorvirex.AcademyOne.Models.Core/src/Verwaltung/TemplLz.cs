/*
 * Entity for one TemplLz row, tied to a TemplateStudiengang through Studgangkey, to an LZForm and
 * an optional LstLeistung, with a set of TemplLzdetail children.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class TemplLz
{
    public int Id { get; set; }

    public string Studgangkey { get; set; } = null!;

    public int Lzform { get; set; }

    public int? Erforderlich { get; set; }

    public bool? Endnote { get; set; }

    public bool? Aktuell { get; set; }

    public int? Leistungsart { get; set; }

    public string? Bezeichnung { get; set; }

    public bool? KeineNote { get; set; }

    /// <summary>
    /// This navigation is nullable, like Leistungsart, so a row may have no LstLeistung.
    /// LzformNavigation is non-null, matching the plain int Lzform.
    /// </summary>
    public virtual LstLeistung? LeistungsartNavigation { get; set; }

    public virtual LZForm LzformNavigation { get; set; } = null!;

    public virtual TemplateStudiengang StudgangkeyNavigation { get; set; } = null!;

    public virtual ICollection<TemplLzdetail> TemplLzdetail { get; set; } = new HashSet<TemplLzdetail>();
}
