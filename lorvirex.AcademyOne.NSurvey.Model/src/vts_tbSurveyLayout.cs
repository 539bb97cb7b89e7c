/*
 * Holds one survey's header text, footer text and a CSS reference, keyed by SurveyId so each
 * survey has at most one layout row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbSurveyLayout
{
    [Key]
    public int SurveyId { get; set; }

    /// <summary>
    /// Header and footer have no length limit, unlike SurveyCss, which allows 255 characters.
    /// </summary>
    public string SurveyHeaderText { get; set; }

    public string SurveyFooterText { get; set; }

    [StringLength(255)]
    public string SurveyCss { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbSurveyLayout")]
    public virtual vts_tbSurvey Survey { get; set; }
}
