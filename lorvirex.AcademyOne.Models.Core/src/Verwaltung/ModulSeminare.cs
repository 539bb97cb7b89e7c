/*
 * Maps a link from a Modul to a template Seminar with an optional Monat, keyed by its own Guid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulSeminare")]
public class ModulSeminare
{
    public Guid ModulID { get; set; }

    /// <summary>
    /// Non-nullable like ModulID, so each row references both a Modul and a Seminar.
    /// </summary>
    public int TemplateSeminarID { get; set; }

    [Key]
    public Guid ModulSeminarID { get; set; }

    public int? Monat { get; set; }

    [ForeignKey("ModulID")]
    [InverseProperty("ModulSeminares")]
    public virtual Modul Modul { get; set; } = null!;

    [ForeignKey("TemplateSeminarID")]
    [InverseProperty("ModulSeminares")]
    public virtual Seminar TemplateSeminar { get; set; } = null!;
}
