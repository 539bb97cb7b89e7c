/*
 * Maps one evaluation of a module inside a student's course, with optional links to the module and
 * the enrolment, and works out the same rating and comment figures as the course evaluation from
 * its module answers. Here every answer that does not parse as an integer counts as a comment, and
 * that includes "Ja" and "Nein".
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursModulEvaluation")]
public class StudentKursModulEvaluation
{
    [NotMapped]
    public double AverageRating
    {
        get
        {
            var res = 0;
            // For example, answers "2", "3", "3" average 2.666…, which rounds to 2.67; with no
            // integer answer the getter returns 0 rather than calling Average on an empty list,
            // which would throw.
            var aw = ModulEvaluationAntwortens.ToList().Where(a => int.TryParse(a.Antwort, out res)).Select(str => res).ToList();
            if( aw.Any() )
                return Math.Round(aw.Average(), 2);
            return 0;
        }
    }
    [NotMapped]
    public double CountRating
    {
        get
        {
            var res = ModulEvaluationAntwortens.GroupBy(a => a.StudentKursModulEvaluation.STUDID).Count();
            return res;
        }
    }
    /// <summary>
    /// This class does not persist or compute it; it and PercentRating hold whatever the caller
    /// assigns.
    /// </summary>
    [NotMapped]
    public int CountTeilnehmer { get; set; }
    [NotMapped]
    public double PercentRating { get; set; }
    [NotMapped]
    public bool HatKommentar
    {
        get
        {
            var kommentare = ModulEvaluationAntwortens.Any(a => int.TryParse(a.Antwort, out _) == false);

            return kommentare;
        }
    }

    [NotMapped]
    public string Kommentare
    {
        get
        {
            var kommentare = string.Empty;
            // Texts are joined with no separator, so "gut" and "klar" become "gutklar".
            ModulEvaluationAntwortens.Where(a => int.TryParse(a.Antwort, out _) == false).ToList().ForEach(antwortItem =>
            {
                kommentare += antwortItem.Antwort;
            });

            return kommentare;
        }
    }

    [Key]
    public int StudentKursModulEvaluationId { get; set; }

    public int? STUDID { get; set; }

    [StringLength(50)]
    public string? KURSKEY { get; set; }

    public Guid? ModulId { get; set; }

    [Column(TypeName = "date")]
    public DateTime? Datum { get; set; }

    [ForeignKey("ModulId")]
    [InverseProperty("StudentKursModulEvaluations")]
    public virtual Modul? Modul { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudentKursModulEvaluations")]
    public virtual StudentKur? StudentKur { get; set; }

    [InverseProperty("StudentKursModulEvaluation")]
    public virtual ICollection<ModulEvaluationAntworten> ModulEvaluationAntwortens { get; set; } = new List<ModulEvaluationAntworten>();
}
