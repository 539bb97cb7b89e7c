/*
 * Maps the Kostenstellen table as a tree, where each row may name a parent row of the same table
 * through BezugsKostenstelle. Each row also collects the Arbeitszeiten and TemplateStudiengang
 * entries that refer to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Kostenstellen")]
public partial class Kostenstellen
{
    [Key]
    public int Kostenstelle { get; set; }

    /// <summary>
    /// Null marks a top-level row. For example, a row 200 with BezugsKostenstelle 100 has row 100
    /// as its BezugsKostenstelleNavigation and appears in row 100's
    /// InverseBezugsKostenstelleNavigation.
    /// </summary>
    public int? BezugsKostenstelle { get; set; }

    [StringLength(300)]
    public string? Bezeichnung { get; set; }

    [ForeignKey("BezugsKostenstelle")]
    [InverseProperty("InverseBezugsKostenstelleNavigation")]
    public virtual Kostenstellen? BezugsKostenstelleNavigation { get; set; }

    [InverseProperty("Kostenstellen")]
    public virtual ICollection<Arbeitszeiten> Arbeitszeitens { get; set; } = new List<Arbeitszeiten>();

    [InverseProperty("BezugsKostenstelleNavigation")]
    public virtual ICollection<Kostenstellen> InverseBezugsKostenstelleNavigation { get; set; } = new List<Kostenstellen>();

    [InverseProperty("KostenstelleNavigation")]
    public virtual ICollection<TemplateStudiengang> TemplateStudiengangs { get; set; } = new List<TemplateStudiengang>();
}
