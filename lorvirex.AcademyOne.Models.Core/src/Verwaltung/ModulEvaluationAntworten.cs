/*
 * Maps one stored Antwort for a ModulEvaluationFrage within a StudentKursModulEvaluation. Each
 * side is joined through InverseProperty to that type's ModulEvaluationAntwortens collection.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulEvaluationAntworten")]
public class ModulEvaluationAntworten
{
    [Key]
    public int ModulEvaluationAntwortenId { get; set; }

    /// <summary>
    /// Both foreign keys are nullable, so an answer row can exist detached from its evaluation or
    /// from its question.
    /// </summary>
    public int? StudentKursModulEvaluationId { get; set; }

    public int? ModulEvaluationFrageId { get; set; }

    public string Antwort { get; set; }

    [ForeignKey("ModulEvaluationFrageId")]
    [InverseProperty("ModulEvaluationAntwortens")]
    public virtual ModulEvaluationFrage ModulEvaluationFrage { get; set; }

    [ForeignKey("StudentKursModulEvaluationId")]
    [InverseProperty("ModulEvaluationAntwortens")]
    public virtual StudentKursModulEvaluation StudentKursModulEvaluation { get; set; }
}
