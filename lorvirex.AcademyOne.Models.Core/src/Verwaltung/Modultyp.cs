/*
 * Maps a module type with a Beschreibung, listing the TeilnehmerModule and
 * TemplateStudiengangModule rows that reference it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Modultyp")]
public class Modultyp
{
    [Key]
    public int ID { get; set; }

    public string Beschreibung { get; set; }

    /// <summary>
    /// Both collections pair with a navigation named ModulTyp on the other type, spelled with a
    /// capital T unlike this class name.
    /// </summary>
    [InverseProperty("ModulTyp")]
    public virtual ICollection<TeilnehmerModule> TeilnehmerModules { get; set; } = new List<TeilnehmerModule>();

    [InverseProperty("ModulTyp")]
    public virtual ICollection<TemplateStudiengangModule> TemplateStudiengangModules { get; set; } = new List<TemplateStudiengangModule>();
}
