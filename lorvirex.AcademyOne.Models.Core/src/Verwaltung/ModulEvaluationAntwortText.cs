/*
 * Maps a text entry tied to a ModulEvaluationFrageTyp, with an optional Ranking, a Freigabe flag
 * and a Typ string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulEvaluationAntwortText")]
public class ModulEvaluationAntwortText
{
    [Key]
    public int ModulEvaluationAntwortTextId { get; set; }

    /// <summary>
    /// Non-nullable, so each answer text must belong to a question type. ModulEvaluationFrage, by
    /// contrast, keeps its type key optional.
    /// </summary>
    public int ModulEvaluationFrageTypId { get; set; }

    public int? Ranking { get; set; }

    public bool? Freigabe { get; set; }

    public string Typ { get; set; }

    [ForeignKey("ModulEvaluationFrageTypId")]
    [InverseProperty("ModulEvaluationAntwortTexts")]
    public virtual ModulEvaluationFrageTyp ModulEvaluationFrageTyp { get; set; }
}
