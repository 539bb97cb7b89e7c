/*
 * Holds one survey's entry limit, current count and message, keyed by SurveyId so a survey has at
 * most one quota row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbSurveyEntryQuota
{
    [Key]
    public int SurveyId { get; set; }

    /// <summary>
    /// Both counts are nullable, so a row may leave either one unset.
    /// </summary>
    public int? MaxEntries { get; set; }

    public int? EntryCount { get; set; }

    [StringLength(4000)]
    public string MaxReachedMessage { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbSurveyEntryQuota")]
    public virtual vts_tbSurvey Survey { get; set; }
}
