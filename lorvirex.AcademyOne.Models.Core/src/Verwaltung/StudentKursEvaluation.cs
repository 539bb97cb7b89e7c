/*
 * Maps one evaluation of a student's course enrolment, keyed by the STUDID and KURSKEY pair, and
 * works out summary figures from its loaded answers on every read. Answers whose text parses as an
 * integer count as ratings, and answers that are neither integers nor exactly "Ja" or "Nein" count
 * as comments, so the answer collection must be loaded before these properties are read.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursEvaluation")]
public class StudentKursEvaluation
{
    [NotMapped]
    public double AverageRating
    {
        get
        {
            // Where writes the parsed number into res and Select reads it back; this works because
            // LINQ passes each element through Where and then Select before taking the next one,
            // so answers "4", "x", "5" yield 4 and 5 and an average of 4.5.
            var res = 0;
            var aw = EvaluationAntwortens.ToList().Where(a => int.TryParse(a.Antwort, out res)).Select(str => res).ToList();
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
            // Counts the distinct STUDID values of the answers' parent evaluation, so it is 0 when
            // no answers are loaded.
            var res = EvaluationAntwortens.GroupBy(a => a.StudentKursEvaluation.STUDID).Count();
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
            // The comparison is ordinal, so "ja" or "JA" count as a comment, and so does a null
            // answer.
            var kommentare = EvaluationAntwortens.Any(a => int.TryParse(a.Antwort, out _) == false && string.Equals(a.Antwort, "Ja", StringComparison.Ordinal) == false && string.Equals(a.Antwort, "Nein", StringComparison.Ordinal) == false);
            return kommentare;
        }
    }

    [NotMapped]
    public string Kommentare
    {
        get
        {
            var kommentare = string.Empty;
            // Comment texts are joined in collection order with no separator.
            EvaluationAntwortens.Where(a => int.TryParse(a.Antwort, out _) == false && string.Equals(a.Antwort, "Ja", StringComparison.Ordinal) == false && string.Equals(a.Antwort, "Nein", StringComparison.Ordinal) == false).ToList().ForEach(antwortItem =>
            {
                kommentare += antwortItem.Antwort;
            });

            return kommentare;
        }
    }

    [Key]
    public int StudentKursEvaluationId { get; set; }

    [StringLength(100)]
    public string? ForeignKey { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    [Column(TypeName = "date")]
    public DateTime? Datum { get; set; }

    public int? EvaluationsTyp { get; set; }

    [Column(TypeName = "date")]
    public DateTime? BezugsDatum { get; set; }

    [StringLength(500)]
    public string? Titel { get; set; }

    [ForeignKey("EvaluationsTyp")]
    [InverseProperty("StudentKursEvaluations")]
    public virtual EvaluationTyp? EvaluationsTypNavigation { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudentKursEvaluations")]
    public virtual StudentKur StudentKur { get; set; } = null!;

    [InverseProperty("StudentKursEvaluation")]
    public virtual ICollection<EvaluationAntworten> EvaluationAntwortens { get; set; } = new List<EvaluationAntworten>();
}
