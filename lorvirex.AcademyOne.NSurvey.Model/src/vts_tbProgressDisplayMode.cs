using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Lists the progress display modes that surveys refer to, each with a description.
/// </summary>
public class vts_tbProgressDisplayMode
{
    [Key]
    public int ProgressDisplayModeId { get; set; }

    [StringLength(50)]
    public string Description { get; set; }

    /// <summary>
    /// Paired with the ProgressDisplayMode navigation on vts_tbSurvey.
    /// </summary>
    [InverseProperty("ProgressDisplayMode")]
    public virtual ICollection<vts_tbSurvey> vts_tbSurvey { get; set; } = new List<vts_tbSurvey>();
}
