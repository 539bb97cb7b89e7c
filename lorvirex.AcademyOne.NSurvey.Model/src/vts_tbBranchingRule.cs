using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Defines a page branching rule. The operator codes, page numbers, answer, text filter and score
/// range are held as nullable values, and only the question is linked by a navigation.
/// </summary>
public class vts_tbBranchingRule
{
    [Key]
    public int BranchingRuleID { get; set; }

    public int? ConditionalOperator { get; set; }

    public int? ExpressionOperator { get; set; }

    public int? PageNumber { get; set; }

    public int? TargetPageNumber { get; set; }

    /// <summary>
    /// AnswerID has no navigation or foreign key declared here.
    /// </summary>
    public int? AnswerID { get; set; }

    public int? QuestionID { get; set; }

    [StringLength(4000)]
    [Unicode(false)]
    public string TextFilter { get; set; }

    public int? Score { get; set; }

    public int? ScoreMax { get; set; }

    /// <summary>
    /// QuestionID is nullable, so the rule may exist without a question.
    /// </summary>
    [ForeignKey("QuestionID")]
    [InverseProperty("vts_tbBranchingRule")]
    public virtual vts_tbQuestion Question { get; set; }
}
