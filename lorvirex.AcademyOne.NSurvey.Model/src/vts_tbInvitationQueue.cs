using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Queues an invitation for an email address to a survey. The composite key allows one queued entry
/// per address per survey.
/// </summary>
[PrimaryKey("EmailID", "SurveyID")]
public class vts_tbInvitationQueue
{
    [Key]
    public int EmailID { get; set; }

    [Key]
    public int SurveyID { get; set; }

    /// <summary>
    /// At most 40 characters, and nullable.
    /// </summary>
    [StringLength(40)]
    public string UID { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? RequestDate { get; set; }

    public bool? AnonymousEntry { get; set; }

    /// <summary>
    /// Both key columns are also foreign keys, so the email and the survey must exist first.
    /// </summary>
    [ForeignKey("EmailID")]
    [InverseProperty("vts_tbInvitationQueue")]
    public virtual vts_tbEmail Email { get; set; }

    [ForeignKey("SurveyID")]
    [InverseProperty("vts_tbInvitationQueue")]
    public virtual vts_tbSurvey Survey { get; set; }
}
