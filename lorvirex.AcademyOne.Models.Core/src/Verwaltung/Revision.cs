/*
 * Maps a revision for one student, course key and optional module detail, assigned to a Benutzer
 * as corrector. It records a deadline, an end note and start and finish times. It can also point
 * to a StudiumLZDatum document, a StudiumLZModule and a TeilnehmerModule.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Revision")]
[Index("ModulLzDetailId", "Studid", "Kurskey", Name = "IX_Revision")]
[Index("KorrektorID", Name = "Revision$FK_KorrektorID_Benutzer")]
[Index("DokumentID", Name = "Revision$StudiumLZDatumRevision")]
public partial class Revision
{
    [Key]
    public int RevisionID { get; set; }

    public int KorrektorID { get; set; }

    public int Studid { get; set; }

    [Required]
    [StringLength(50)]
    public string Kurskey { get; set; } = null!;

    public int? ModulLzDetailId { get; set; }

    public int? DokumentID { get; set; }

    /// <summary>
    /// Precision(0) drops fractions of a second from the stored times.
    /// </summary>
    [Precision(0)]
    public DateTime? Deadline { get; set; }

    [StringLength(255)]
    public string? EndNote { get; set; }

    [Precision(0)]
    public DateTime? RevisionStarted { get; set; }

    [Precision(0)]
    public DateTime? RevisionFinished { get; set; }

    public Guid? TeilnehmerModulId { get; set; }

    [ForeignKey("DokumentID")]
    [InverseProperty("Revisions")]
    public virtual StudiumLZDatum? Dokument { get; set; }

    [ForeignKey("KorrektorID")]
    [InverseProperty("Revisions")]
    public virtual Benutzer? Korrektor { get; set; }

    /// <summary>
    /// The composite foreign key is Studid, Kurskey and ModulLzDetailId. ModulLzDetailId is
    /// nullable, so this link exists only when that id is set.
    /// </summary>
    [ForeignKey("Studid, Kurskey, ModulLzDetailId")]
    [InverseProperty("Revisions")]
    public virtual StudiumLZModule? StudiumLZModule { get; set; }

    [ForeignKey("TeilnehmerModulId")]
    [InverseProperty("Revisions")]
    public virtual TeilnehmerModule? TeilnehmerModul { get; set; }
}
