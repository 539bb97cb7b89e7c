using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Lists the multi-language modes that surveys refer to, each with a description.
/// </summary>
public class vts_tbMultiLanguageMode
{
    [Key]
    public int MultiLanguageModeId { get; set; }

    [StringLength(255)]
    public string ModeDescription { get; set; }

    /// <summary>
    /// Paired with the MultiLanguageMode navigation on vts_tbSurvey.
    /// </summary>
    [InverseProperty("MultiLanguageMode")]
    public virtual ICollection<vts_tbSurvey> vts_tbSurvey { get; set; } = new List<vts_tbSurvey>();
}
