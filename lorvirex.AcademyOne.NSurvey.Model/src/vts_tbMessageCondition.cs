using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Defines a condition for picking a thank-you message on a survey, using operator codes, an
/// optional question, an answer, a text filter and a score range.
/// </summary>
public class vts_tbMessageCondition
{
    [Key]
    public int MessageConditionID { get; set; }

    public int? MessageConditionalOperator { get; set; }

    public int? SurveyID { get; set; }

    /// <summary>
    /// QuestionId and AnswerId have no navigations here, so EF does not enforce them as foreign
    /// keys.
    /// </summary>
    public int? QuestionId { get; set; }

    public int? ConditionalOperator { get; set; }

    public int? AnswerId { get; set; }

    [StringLength(4000)]
    public string TextFilter { get; set; }

    [StringLength(4000)]
    public string ThankYouMessage { get; set; }

    public int? Score { get; set; }

    public int? ScoreMax { get; set; }

    public int? ExpressionOperator { get; set; }

    /// <summary>
    /// SurveyID is nullable, so the condition may exist without a survey.
    /// </summary>
    [ForeignKey("SurveyID")]
    [InverseProperty("vts_tbMessageCondition")]
    public virtual vts_tbSurvey Survey { get; set; }
}
