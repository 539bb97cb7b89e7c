/*
 * Tracks a student course's result for one ModulLZDetail: enrolment, grade, pass flags, submission
 * and return dates, seminar and reminder data, attempt count and topic. The key STUDID, KURSKEY,
 * ModulLZDetailID allows one row per student course and detail, while individual attempts go to
 * StudiumLZModuleVersuche rows that point back through the same three columns. Revisions also
 * attach here.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[PrimaryKey("STUDID", "KURSKEY", "ModulLZDetailID")]
[Table("StudiumLZModule")]
public class StudiumLZModule
{
    [Key]
    public int STUDID { get; set; }

    [Key]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    [Key]
    public int ModulLZDetailID { get; set; }

    /// <summary>
    /// Angemeldet, Bestanden, Endnote and Teilnahme are non-nullable, so a new row starts with all
    /// four false; NichtBestanden further down is a separate nullable flag, not derived from
    /// Bestanden.
    /// </summary>
    public bool Angemeldet { get; set; }

    public int? Bewertung { get; set; }

    public bool Bestanden { get; set; }

    public bool Endnote { get; set; }

    public bool Teilnahme { get; set; }

    [StringLength(255)]
    public string? Bemerkung { get; set; }

    public DateTime? LZDatum { get; set; }

    public DateTime? Printdate { get; set; }

    public DateTime? AbgabeDatum { get; set; }

    public DateTime? EingangDatum { get; set; }

    public DateTime? KorrekturDatum { get; set; }

    public DateTime? ZurueckDatum { get; set; }

    public DateTime? EinreichungDatum { get; set; }

    public bool EtikettDruck { get; set; }

    public int? SurveyID { get; set; }

    public int? VoterID { get; set; }

    /// <summary>
    /// Nothing in this class keeps this number in step with StudiumLZModuleVersuches; both are set
    /// separately.
    /// </summary>
    public int? Versuch { get; set; }

    /// <summary>
    /// Spelled EinrechungTypID, and that exact name is what the ForeignKey attribute below refers
    /// to, so renaming one needs the other renamed too.
    /// </summary>
    [StringLength(1)]
    [Unicode(false)]
    public string? EinrechungTypID { get; set; }

    /// <summary>
    /// No navigation is mapped for this id.
    /// </summary>
    public int? DocumentID { get; set; }

    public bool? Eingeladen { get; set; }

    public DateTime? ErinnertAm { get; set; }

    public int? StudentSeminarID { get; set; }

    public DateTime? UhrzeitVon { get; set; }

    public DateTime? UhrzeitBis { get; set; }

    public string? Titel { get; set; }

    public string? Thema { get; set; }

    public bool? Lernblitz { get; set; }

    [StringLength(100)]
    public string? LernblitzKey { get; set; }

    [StringLength(500)]
    public string? SeminarInfos { get; set; }

    public bool? HasAusbilderCheck { get; set; }

    public Guid? TeilnehmerModulId { get; set; }

    public bool? NichtErschienen { get; set; }

    public DateTime? HinweisBuchungCheckDatum { get; set; }

    public bool? NichtBestanden { get; set; }

    [InverseProperty("StudiumLZModule")]
    public virtual ICollection<Revision> Revisions { get; set; } = new List<Revision>();

    [InverseProperty("StudiumLZModule")]
    public virtual ICollection<StudiumLZModuleVersuche> StudiumLZModuleVersuches { get; set; } = new List<StudiumLZModuleVersuche>();

    [ForeignKey("EinrechungTypID")]
    [InverseProperty("StudiumLZModules")]
    public virtual EinreichungArt? EinrechungTyp { get; set; }

    [ForeignKey("ModulLZDetailID")]
    [InverseProperty("StudiumLZModules")]
    public virtual ModulLZDetail ModulLZDetail { get; set; } = null!;

    /// <summary>
    /// Required link; the column order follows the StudentKur key.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudiumLZModules")]
    public virtual StudentKur StudentKur { get; set; } = null!;

    [ForeignKey("StudentSeminarID")]
    [InverseProperty("StudiumLZModules")]
    public virtual StudentSeminar? StudentSeminar { get; set; }

    [ForeignKey("TeilnehmerModulId")]
    [InverseProperty("StudiumLZModules")]
    public virtual TeilnehmerModule? TeilnehmerModul { get; set; }
}
