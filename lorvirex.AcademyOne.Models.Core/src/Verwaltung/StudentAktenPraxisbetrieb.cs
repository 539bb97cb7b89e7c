/*
 * Maps the StudentAktenPraxisbetrieb table for EF Core. Each row has a key, an active flag and a
 * name. It also exposes the StudentAktenBewerbung and TemplateStudiengangPraxisbetriebe rows whose
 * Praxisbetrieb navigation points back to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenPraxisbetrieb")]
public class StudentAktenPraxisbetrieb
{
    [Key]
    public int PraxisbetriebId { get; set; }

    public bool Aktiv { get; set; }

    public string? Name { get; set; }

    /// <summary>
    /// Both collections start empty, so items can be added to a new instance without a null check.
    /// </summary>
    [InverseProperty("Praxisbetrieb")]
    public virtual ICollection<StudentAktenBewerbung> StudentAktenBewerbungs { get; set; } = new List<StudentAktenBewerbung>();

    [InverseProperty("Praxisbetrieb")]
    public virtual ICollection<TemplateStudiengangPraxisbetriebe> TemplateStudiengangPraxisbetriebes { get; set; } = new List<TemplateStudiengangPraxisbetriebe>();
}
