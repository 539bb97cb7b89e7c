/*
 * Maps one skip logic rule: its operators, an answer or question to test, a text filter and a
 * score range. The rule is tied to the question to skip through SkipQuestionId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbSkipLogicRule
{
    [Key]
    public int SkipLogicRuleId { get; set; }

    public int? SkipQuestionId { get; set; }

    public int? ConditionalOperator { get; set; }

    public int? ExpressionOperator { get; set; }

    /// <summary>
    /// AnswerId and QuestionId have no navigation here; they are plain values matched against other
    /// tables.
    /// </summary>
    public int? AnswerId { get; set; }

    public int? QuestionId { get; set; }

    [StringLength(4000)]
    [Unicode(false)]
    public string TextFilter { get; set; }

    public int? Score { get; set; }

    public int? ScoreMax { get; set; }

    [ForeignKey("SkipQuestionId")]
    [InverseProperty("vts_tbSkipLogicRule")]
    public virtual vts_tbQuestion SkipQuestion { get; set; }
}
