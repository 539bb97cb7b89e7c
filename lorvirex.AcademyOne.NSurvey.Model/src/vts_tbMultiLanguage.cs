using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Lists the languages, each keyed by its language code string. Library languages and survey
/// languages reference it.
/// </summary>
public class vts_tbMultiLanguage
{
    /// <summary>
    /// A string primary key of at most 50 characters. It must be set before saving.
    /// </summary>
    [Key]
    [StringLength(50)]
    public string LanguageCode { get; set; }

    [StringLength(255)]
    public string LanguageDescription { get; set; }

    /// <summary>
    /// Both collections pair with a navigation called LanguageCodeNavigation on the other side.
    /// </summary>
    [InverseProperty("LanguageCodeNavigation")]
    public virtual ICollection<vts_tbLibraryLanguage> vts_tbLibraryLanguage { get; set; } = new List<vts_tbLibraryLanguage>();

    [InverseProperty("LanguageCodeNavigation")]
    public virtual ICollection<vts_tbSurveyLanguage> vts_tbSurveyLanguage { get; set; } = new List<vts_tbSurveyLanguage>();
}
