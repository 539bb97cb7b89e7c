using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Records a failed invitation: the exception type, its message and when the error happened,
/// optionally tied to a survey and an email address.
/// </summary>
public class vts_tbInvitationLog
{
    [Key]
    public int InvitationLogId { get; set; }

    /// <summary>
    /// SurveyId and EmailId are nullable, so a log entry can be saved without either link.
    /// </summary>
    public int? SurveyId { get; set; }

    public int? EmailId { get; set; }

    [StringLength(1024)]
    public string ExceptionMessage { get; set; }

    [StringLength(255)]
    public string ExceptionType { get; set; }

    /// <summary>
    /// Mapped to the SQL Server datetime type rather than the default datetime2.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? ErrorDate { get; set; }

    [ForeignKey("EmailId")]
    [InverseProperty("vts_tbInvitationLog")]
    public virtual vts_tbEmail Email { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbInvitationLog")]
    public virtual vts_tbSurvey Survey { get; set; }
}
