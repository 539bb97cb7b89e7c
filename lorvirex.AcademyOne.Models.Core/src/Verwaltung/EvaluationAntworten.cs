/*
 * Entity for one answer with its comment. Through three nullable foreign keys it can link to a
 * DozentenEvaluation, an EvaluationsFragen question and a StudentKursEvaluation, any of which may
 * be unset.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("EvaluationAntworten")]
public class EvaluationAntworten
{
    [Key]
    public int EvaluationAntwortenId { get; set; }

    public int? StudentKursEvaluationId { get; set; }

    public int? EvaluationFrageId { get; set; }

    public string Antwort { get; set; }

    public string Kommentar { get; set; }

    public int? DozentEvaluationId { get; set; }

    [ForeignKey("DozentEvaluationId")]
    [InverseProperty("EvaluationAntwortens")]
    public virtual DozentenEvaluation DozentEvaluation { get; set; }

    [ForeignKey("EvaluationFrageId")]
    [InverseProperty("EvaluationAntwortens")]
    public virtual EvaluationsFragen EvaluationFrage { get; set; }

    [ForeignKey("StudentKursEvaluationId")]
    [InverseProperty("EvaluationAntwortens")]
    public virtual StudentKursEvaluation StudentKursEvaluation { get; set; }

    /// <summary>
    /// Not stored by EF Core. It returns the linked question's Frage text. The result is an empty
    /// string when EvaluationFrage is null, for example when it was not loaded, or when the
    /// question text itself is null.
    /// </summary>
    [NotMapped]
    public string Frage => EvaluationFrage?.Frage ?? string.Empty;
}
