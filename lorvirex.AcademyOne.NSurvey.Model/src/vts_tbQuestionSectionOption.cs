/*
 * Holds one question's repeatable-section settings: the mode, the link texts and an optional
 * section limit. QuestionId is both the key and the foreign key to Question. So the row shares its
 * question's id and exists at most once per question.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbQuestionSectionOption
{
    [Key]
    public int QuestionId { get; set; }

    public int RepeatableSectionModeId { get; set; }

    [StringLength(255)]
    public string AddSectionLinkText { get; set; }

    [StringLength(255)]
    public string DeleteSectionLinkText { get; set; }

    [StringLength(255)]
    public string EditSectionLinkText { get; set; }

    [StringLength(255)]
    public string UpdateSectionLinkText { get; set; }

    /// <summary>
    /// Nullable, so a row may leave the section limit unset.
    /// </summary>
    public int? MaxSections { get; set; }

    [ForeignKey("QuestionId")]
    [InverseProperty("vts_tbQuestionSectionOption")]
    public virtual vts_tbQuestion Question { get; set; }

    [ForeignKey("RepeatableSectionModeId")]
    [InverseProperty("vts_tbQuestionSectionOption")]
    public virtual vts_tbRepeatableSection RepeatableSectionMode { get; set; }
}
