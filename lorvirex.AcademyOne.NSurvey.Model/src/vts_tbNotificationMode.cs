using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Lists the notification modes that surveys refer to, each with a description.
/// </summary>
public class vts_tbNotificationMode
{
    [Key]
    public int NotificationModeID { get; set; }

    [StringLength(50)]
    public string Description { get; set; }

    /// <summary>
    /// Paired with the NotificationMode navigation on vts_tbSurvey.
    /// </summary>
    [InverseProperty("NotificationMode")]
    public virtual ICollection<vts_tbSurvey> vts_tbSurvey { get; set; } = new List<vts_tbSurvey>();
}
