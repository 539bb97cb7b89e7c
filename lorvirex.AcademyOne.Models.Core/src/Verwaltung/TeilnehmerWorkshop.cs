/*
 * Join row between a StudentSeminar and a workshop stored as SeminarEinheitDetail, with a
 * Teilgenommen flag and optional Pruefster references.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilnehmerWorkshop")]
[PrimaryKey("StudentSeminarID", "WorkshopID")]
public partial class TeilnehmerWorkshop
{
    /// <summary>
    /// The composite key allows only one row per StudentSeminarID and WorkshopID pair, so a second
    /// insert for the same pair fails.
    /// </summary>
    [Key]
    public int StudentSeminarID { get; set; }

    [Key]
    public int WorkshopID { get; set; }

    public bool Teilgenommen { get; set; }

    public int? PruefsterExamId { get; set; }

    public int? PruefsterTeilnehmerId { get; set; }

    [StringLength(255)]
    public string? PruefsterToken { get; set; }

    [ForeignKey("StudentSeminarID")]
    [InverseProperty("TeilnehmerWorkshops")]
    public virtual StudentSeminar StudentSeminar { get; set; } = null!;

    [ForeignKey("WorkshopID")]
    [InverseProperty("TeilnehmerWorkshops")]
    public virtual SeminarEinheitDetail Workshop { get; set; } = null!;
}
