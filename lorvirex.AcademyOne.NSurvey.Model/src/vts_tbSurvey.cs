/*
 * Maps a survey row to an EF Core entity holding dates, display and access settings. It links to
 * its folder and to the lookup rows named by its mode and action ids. FolderId is non-nullable, so
 * the folder link is required, while the lookup links use nullable keys and are optional. Children
 * such as the entry quota and layout use the survey id as their own key and appear as single
 * references. The remaining children are collections that start empty, and every navigation is
 * paired with its counterpart by InverseProperty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbSurvey
{
    [Key]
    public int SurveyID { get; set; }

    public int? ProgressDisplayModeId { get; set; }

    public int? NotificationModeID { get; set; }

    public byte? ResumeModeID { get; set; }

    /// <summary>
    /// Stored as SQL Server datetime, which rounds times to steps of about 3 milliseconds and
    /// cannot hold dates before 1753, so saving an unset DateTime.MinValue fails.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime CreationDate { get; set; }

    /// <summary>
    /// Nullable, unlike CreationDate, so the last entry, open and close dates can each be left
    /// empty.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? LastEntryDate { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? OpenDate { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? CloseDate { get; set; }

    [StringLength(255)]
    public string Title { get; set; }

    /// <summary>
    /// Non-Unicode text, so characters outside the database code page cannot be stored in the URL.
    /// </summary>
    [StringLength(1024)]
    [Unicode(false)]
    public string RedirectionURL { get; set; }

    [StringLength(4000)]
    public string ThankYouMessage { get; set; }

    [StringLength(255)]
    public string AccessPassword { get; set; }

    public int SurveyDisplayTimes { get; set; }

    public int ResultsDisplayTimes { get; set; }

    public bool? NavigationEnabled { get; set; }

    public bool Archive { get; set; }

    public bool Activated { get; set; }

    public bool? Scored { get; set; }

    public int? IPExpires { get; set; }

    public int? CookieExpires { get; set; }

    public int? SaveTokenUserData { get; set; }

    public bool? OnlyInvited { get; set; }

    public int? UnAuthentifiedUserActionID { get; set; }

    public bool? AllowMultipleUserNameSubmissions { get; set; }

    public bool? QuestionNumberingDisabled { get; set; }

    public bool? AllowMultipleNSurveySubmissions { get; set; }

    public int? MultiLanguageModeId { get; set; }

    [StringLength(50)]
    public string MultiLanguageVariable { get; set; }

    /// <summary>
    /// Non-nullable, so the Folder relationship is required and every survey row names a folder.
    /// </summary>
    public int FolderId { get; set; }

    /// <summary>
    /// Nullable, so survey rows may exist without a Guid.
    /// </summary>
    public Guid? SurveyGuid { get; set; }

    [StringLength(200)]
    public string FriendlyName { get; set; }

    public bool DefaultSurvey { get; set; }

    [ForeignKey("FolderId")]
    [InverseProperty("vts_tbSurvey")]
    public virtual vts_tbFolders Folder { get; set; }

    [ForeignKey("MultiLanguageModeId")]
    [InverseProperty("vts_tbSurvey")]
    public virtual vts_tbMultiLanguageMode MultiLanguageMode { get; set; }

    [ForeignKey("NotificationModeID")]
    [InverseProperty("vts_tbSurvey")]
    public virtual vts_tbNotificationMode NotificationMode { get; set; }

    [ForeignKey("ProgressDisplayModeId")]
    [InverseProperty("vts_tbSurvey")]
    public virtual vts_tbProgressDisplayMode ProgressDisplayMode { get; set; }

    /// <summary>
    /// ResumeModeID is a nullable byte so that its type matches the byte key of vts_tbResumeMode.
    /// </summary>
    [ForeignKey("ResumeModeID")]
    [InverseProperty("vts_tbSurvey")]
    public virtual vts_tbResumeMode ResumeMode { get; set; }

    [ForeignKey("UnAuthentifiedUserActionID")]
    [InverseProperty("vts_tbSurvey")]
    public virtual vts_tbUnAuthentifiedUserAction UnAuthentifiedUserAction { get; set; }

    [InverseProperty("Survey")]
    public virtual vts_tbEmailNotificationSettings vts_tbEmailNotificationSettings { get; set; }

    /// <summary>
    /// The entry quota and layout rows use the survey id as their own key, so a survey has at most
    /// one of each and reaches them as single references.
    /// </summary>
    [InverseProperty("Survey")]
    public virtual vts_tbSurveyEntryQuota vts_tbSurveyEntryQuota { get; set; }

    [InverseProperty("Survey")]
    public virtual vts_tbSurveyLayout vts_tbSurveyLayout { get; set; }

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbFilter> vts_tbFilter { get; set; } = new List<vts_tbFilter>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbInvitationLog> vts_tbInvitationLog { get; set; } = new List<vts_tbInvitationLog>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbInvitationQueue> vts_tbInvitationQueue { get; set; } = new List<vts_tbInvitationQueue>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbMessageCondition> vts_tbMessageCondition { get; set; } = new List<vts_tbMessageCondition>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbPageOption> vts_tbPageOption { get; set; } = new List<vts_tbPageOption>();

    /// <summary>
    /// Questions join this collection through their nullable SurveyId, so a question whose SurveyId
    /// is null belongs to no survey's collection.
    /// </summary>
    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbQuestion> vts_tbQuestion { get; set; } = new List<vts_tbQuestion>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbSurveyAsset> vts_tbSurveyAsset { get; set; } = new List<vts_tbSurveyAsset>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbSurveyIPRange> vts_tbSurveyIPRange { get; set; } = new List<vts_tbSurveyIPRange>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbSurveyLanguage> vts_tbSurveyLanguage { get; set; } = new List<vts_tbSurveyLanguage>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbSurveyToken> vts_tbSurveyToken { get; set; } = new List<vts_tbSurveyToken>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbSurveyWebSecurity> vts_tbSurveyWebSecurity { get; set; } = new List<vts_tbSurveyWebSecurity>();

    [InverseProperty("Survey")]
    public virtual ICollection<vts_tbUserSurvey> vts_tbUserSurvey { get; set; } = new List<vts_tbUserSurvey>();
}
