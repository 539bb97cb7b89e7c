using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Holds per-page options for a survey. The composite key allows one row per page number per
/// survey.
/// </summary>
[PrimaryKey("SurveyId", "PageNumber")]
public class vts_tbPageOption
{
    [Key]
    public int SurveyId { get; set; }

    [Key]
    public int PageNumber { get; set; }

    /// <summary>
    /// Both flags are nullable, so a row can leave either option unset.
    /// </summary>
    public bool? RandomizeQuestions { get; set; }

    public bool? EnableSubmitButton { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbPageOption")]
    public virtual vts_tbSurvey Survey { get; set; }
}
