/*
 * Maps a named question group and lists the questions whose QuestionGroupID points to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbQuestionGroups
{
    [Key]
    public int ID { get; set; }

    [Required]
    [StringLength(250)]
    public string GroupName { get; set; }

    /// <summary>
    /// Nullable with no navigation, so a top-level group holds null here and the tree is walked by
    /// matching IDs.
    /// </summary>
    public int? ParentGroupID { get; set; }

    public int DisplayOrder { get; set; }

    [InverseProperty("QuestionGroup")]
    public virtual ICollection<vts_tbQuestion> vts_tbQuestion { get; set; } = new List<vts_tbQuestion>();
}
