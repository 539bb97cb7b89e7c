using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Lists the message types that multi-language text rows are classified by, each with a
/// description.
/// </summary>
public class vts_tbLanguageMessageType
{
    [Key]
    public int LanguageMessageTypeId { get; set; }

    [StringLength(255)]
    public string TypeDescription { get; set; }

    /// <summary>
    /// Paired with the LanguageMessageType navigation on vts_tbMultiLanguageText.
    /// </summary>
    [InverseProperty("LanguageMessageType")]
    public virtual ICollection<vts_tbMultiLanguageText> vts_tbMultiLanguageText { get; set; } = new List<vts_tbMultiLanguageText>();
}
