/*
 * Maps a repeatable section mode lookup with an int key and a non-Unicode description of up to 255
 * characters. It lists the section option rows that select it through RepeatableSectionModeId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbRepeatableSection
{
    [Key]
    public int RepeatableSectionModeId { get; set; }

    [StringLength(255)]
    [Unicode(false)]
    public string ModeDescription { get; set; }

    [InverseProperty("RepeatableSectionMode")]
    public virtual ICollection<vts_tbQuestionSectionOption> vts_tbQuestionSectionOption { get; set; } = new List<vts_tbQuestionSectionOption>();
}
