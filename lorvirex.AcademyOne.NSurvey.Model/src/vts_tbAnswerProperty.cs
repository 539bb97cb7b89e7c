/*
 * Holds a binary property blob for one answer, keyed by the answer's own id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbAnswerProperty
{
    /// <summary>
    /// This is both the key and the foreign key, which gives a one-to-one link with vts_tbAnswer.
    /// </summary>
    [Key]
    public int AnswerId { get; set; }

    [Column(TypeName = "image")]
    public byte[] Properties { get; set; }

    [ForeignKey("AnswerId")]
    [InverseProperty("vts_tbAnswerProperty")]
    public virtual vts_tbAnswer Answer { get; set; }
}
