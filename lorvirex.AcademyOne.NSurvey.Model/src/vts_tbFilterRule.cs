using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// A single condition within a filter. It may name a question, an answer and a text filter. Its
/// filter is required, but the question and the answer are optional.
/// </summary>
public class vts_tbFilterRule
{
    [Key]
    public int FilterRuleID { get; set; }

    /// <summary>
    /// Not nullable, so each rule must belong to a filter.
    /// </summary>
    public int FilterID { get; set; }

    public int? QuestionID { get; set; }

    public int? AnswerID { get; set; }

    [StringLength(4000)]
    public string TextFilter { get; set; }

    /// <summary>
    /// Optional, because AnswerID is nullable. The same holds for the Question navigation below.
    /// </summary>
    [ForeignKey("AnswerID")]
    [InverseProperty("vts_tbFilterRule")]
    public virtual vts_tbAnswer Answer { get; set; }

    [ForeignKey("FilterID")]
    [InverseProperty("vts_tbFilterRule")]
    public virtual vts_tbFilter Filter { get; set; }

    [ForeignKey("QuestionID")]
    [InverseProperty("vts_tbFilterRule")]
    public virtual vts_tbQuestion Question { get; set; }
}
