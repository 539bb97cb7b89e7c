/*
 * Maps a question's membership in a group to an Entity Framework Core entity, with an optional
 * ranking and a navigation to its question.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class KlausurQuestionGroup
{
    [Key]
    public int ID { get; set; }

    public int QuestionID { get; set; }

    /// <summary>
    /// GroupID is a plain integer: no navigation or foreign key is declared for it here.
    /// </summary>
    public int GroupID { get; set; }

    public int? Ranking { get; set; }

    [ForeignKey("QuestionID")]
    [InverseProperty("KlausurQuestionGroup")]
    public virtual vts_tbQuestion Question { get; set; }
}
