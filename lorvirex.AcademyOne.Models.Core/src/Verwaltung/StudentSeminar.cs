/*
 * Maps a student's booking of a seminar unit within a course enrolment, with indexes on ID,
 * STUDID, SeminarEinheit and the STUDID/KURSKEY pair, and owns several dependent collections. Its
 * rating and comment figures are computed over a StudentKursEvaluation list that is not mapped, so
 * the caller must fill that list before reading them. The answers of all listed evaluations are
 * pooled, and each integer answer counts once no matter which evaluation it belongs to.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentSeminar")]
[Index("ID", Name = "StudentSeminar$ID")]
[Index("STUDID", Name = "StudentSeminar$STUDID")]
[Index("SeminarEinheit", Name = "StudentSeminar$SeminarEinheitStudentSeminar")]
[Index("STUDID", "KURSKEY", Name = "StudentSeminar$StudentKursStudentSeminar")]
public class StudentSeminar
{
    /// <summary>
    /// Starts as null, so reading AverageRating, CountRating, HatKommentar or Kommentare before a
    /// list is assigned throws NullReferenceException.
    /// </summary>
    [NotMapped]
    public List<StudentKursEvaluation> StudentKursEvaluation { get; set; } = null!;

    [NotMapped]
    public double AverageRating
    {
        get
        {
            var res = 0;
            // The answers are flattened first. For example, one evaluation with "5" and "3" and
            // another with "2" give (5+3+2)/3 = 3.33, not the mean of the per-evaluation averages
            // 4 and 2, which would be 3.
            var aw = StudentKursEvaluation.SelectMany(e => e.EvaluationAntwortens).ToList().Where(a => int.TryParse(a.Antwort, out res)).Select(str => res).ToList();
            if (aw.Any())
                return Math.Round(aw.Average(), 2);
            return 0;
        }
    }

    [NotMapped]
    public double CountRating
    {
        get
        {
            // Groups the pooled answers by the STUDID of their parent evaluation, so it counts
            // distinct students with at least one answer; an evaluation with no answers adds
            // nothing.
            var res = StudentKursEvaluation.SelectMany(e => e.EvaluationAntwortens).GroupBy(a => a.StudentKursEvaluation.STUDID).Count();
            return res;
        }
    }

    [NotMapped]
    public int CountTeilnehmer { get; set; }

    [NotMapped]
    public double PercentRating { get; set; }

    [NotMapped]
    public bool HatKommentar
    {
        get
        {
            // Here "Ja" and "Nein" also count as comments, as in the module evaluation and unlike
            // the course evaluation.
            var kommentare = StudentKursEvaluation.SelectMany(e => e.EvaluationAntwortens).Any(a => int.TryParse(a.Antwort, out _) == false);
            return kommentare;
        }
    }

    [NotMapped]
    public string Kommentare
    {
        get
        {
            var kommentare = string.Empty;
            // Comments from all evaluations are joined in list order with no separator.
            StudentKursEvaluation.SelectMany(e => e.EvaluationAntwortens).Where(a => int.TryParse(a.Antwort, out _) == false).ToList().ForEach(antwortItem =>
            {
                kommentare += antwortItem.Antwort;
            });

            return kommentare;
        }
    }

    [Key]
    public int ID { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    public int? SeminarEinheit { get; set; }

    public bool? teilgenommen { get; set; }

    [StringLength(512)]
    public string? Bemerkungen { get; set; }

    public bool? Aktuell { get; set; }

    public bool? bestaetigt { get; set; }

    /// <summary>
    /// Precision 0 stores whole seconds only.
    /// </summary>
    [Precision(0)]
    public DateTime? DatumBestaetigt { get; set; }

    public bool? NurUnterlagen { get; set; }

    public DateTime? PrintDate { get; set; }

    public bool? Freigabe { get; set; }

    [ForeignKey("SeminarEinheit")]
    [InverseProperty("StudentSeminars")]
    public virtual SeminarEinheit? SeminarEinheitNavigation { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudentSeminars")]
    public virtual StudentKur StudentKur { get; set; } = null!;

    [InverseProperty("StudentSeminar")]
    public virtual ICollection<StudiumLZModuleVersuche> StudiumLZModuleVersuches { get; set; } = new List<StudiumLZModuleVersuche>();

    [InverseProperty("StudentSeminar")]
    public virtual ICollection<StudiumLZModule> StudiumLZModules { get; set; } = new List<StudiumLZModule>();

    [InverseProperty("StudentSeminarNavigation")]
    public virtual ICollection<StudiumLZSemEinheit> StudiumLZSemEinheits { get; set; } = new List<StudiumLZSemEinheit>();

    [InverseProperty("StudentSeminar")]
    public virtual ICollection<StudiumSem> StudiumSems { get; set; } = new List<StudiumSem>();

    [InverseProperty("StudentSeminar")]
    public virtual ICollection<TeilnehmerWorkshop> TeilnehmerWorkshops { get; set; } = new List<TeilnehmerWorkshop>();

    [InverseProperty("StudentSeminar")]
    public virtual ICollection<Zahlung> Zahlungs { get; set; } = new List<Zahlung>();
}
