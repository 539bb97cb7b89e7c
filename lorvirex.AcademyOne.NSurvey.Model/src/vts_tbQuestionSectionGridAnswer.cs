/*
 * Maps a row that links a question id to an answer, keyed by the pair so that each answer appears
 * at most once per question.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

[PrimaryKey("QuestionId", "AnswerId")]
public class vts_tbQuestionSectionGridAnswer
{
    /// <summary>
    /// Only AnswerId has a navigation, so QuestionId is matched by its value alone.
    /// </summary>
    [Key]
    public int QuestionId { get; set; }

    [Key]
    public int AnswerId { get; set; }

    [ForeignKey("AnswerId")]
    [InverseProperty("vts_tbQuestionSectionGridAnswer")]
    public virtual vts_tbAnswer Answer { get; set; }
}
