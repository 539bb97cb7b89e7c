using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Holds the notification sender, recipient and subject for a survey. SurveyId is both the key and
/// the foreign key, so each survey has at most one such row.
/// </summary>
public class vts_tbEmailNotificationSettings
{
    [Key]
    public int SurveyId { get; set; }

    [StringLength(255)]
    public string EmailFrom { get; set; }

    [StringLength(255)]
    public string EmailTo { get; set; }

    [StringLength(255)]
    public string EmailSubject { get; set; }

    /// <summary>
    /// The target survey must exist before this row is saved.
    /// </summary>
    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbEmailNotificationSettings")]
    public virtual vts_tbSurvey Survey { get; set; }
}
