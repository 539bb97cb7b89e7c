/*
 * Maps the AbschlussdokumentenTypen lookup table: an integer key, a label of up to 500 characters
 * and a nullable flag. It also holds the ModulAbschlussDokumente and StudentKursAbschlussDokumente
 * rows that reference it through their TypNavigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AbschlussdokumentenTypen")]
public class AbschlussdokumentenTypen
{
    [Key]
    public int Id { get; set; }

    [StringLength(500)]
    public string? Bezeichnung { get; set; }

    /// <summary>
    /// Nullable, so it can be true, false or unset, and readers must decide how to treat null.
    /// </summary>
    public bool? Abschlussdokument { get; set; }

    [InverseProperty("TypNavigation")]
    public virtual ICollection<ModulAbschlussDokumente> ModulAbschlussDokumentes { get; set; } = new List<ModulAbschlussDokumente>();

    [InverseProperty("TypNavigation")]
    public virtual ICollection<StudentKursAbschlussDokumente> StudentKursAbschlussDokumentes { get; set; } = new List<StudentKursAbschlussDokumente>();
}
