using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Marks a language as available in a library. The composite key of LibraryId and LanguageCode
/// allows each language once per library.
/// </summary>
[PrimaryKey("LibraryId", "LanguageCode")]
public class vts_tbLibraryLanguage
{
    [Key]
    public int LibraryId { get; set; }

    /// <summary>
    /// Its length of 50 matches the key of vts_tbMultiLanguage, which this column references.
    /// </summary>
    [Key]
    [StringLength(50)]
    public string LanguageCode { get; set; }

    public bool? DefaultLanguage { get; set; }

    /// <summary>
    /// The foreign key is the string LanguageCode, not a numeric id.
    /// </summary>
    [ForeignKey("LanguageCode")]
    [InverseProperty("vts_tbLibraryLanguage")]
    public virtual vts_tbMultiLanguage LanguageCodeNavigation { get; set; }

    [ForeignKey("LibraryId")]
    [InverseProperty("vts_tbLibraryLanguage")]
    public virtual vts_tbLibrary Library { get; set; }
}
