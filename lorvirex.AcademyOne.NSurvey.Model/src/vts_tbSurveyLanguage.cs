/*
 * Lists the languages offered for a survey, and the survey id and language code form a composite
 * key, so each pair appears once. LanguageCode is also the foreign key to vts_tbMultiLanguage and
 * must match a row there.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

[PrimaryKey("SurveyId", "LanguageCode")]
public class vts_tbSurveyLanguage
{
    [Key]
    public int SurveyId { get; set; }

    [Key]
    [StringLength(50)]
    public string LanguageCode { get; set; }

    public bool? DefaultLanguage { get; set; }

    [ForeignKey("LanguageCode")]
    [InverseProperty("vts_tbSurveyLanguage")]
    public virtual vts_tbMultiLanguage LanguageCodeNavigation { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbSurveyLanguage")]
    public virtual vts_tbSurvey Survey { get; set; }
}
