using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Stores one piece of text per item, language and message type. All three columns together form
/// the key.
/// </summary>
[PrimaryKey("LanguageItemId", "LanguageCode", "LanguageMessageTypeId")]
public class vts_tbMultiLanguageText
{
    [Key]
    public int LanguageItemId { get; set; }

    /// <summary>
    /// No navigation to vts_tbMultiLanguage is declared here, so EF does not enforce this column as
    /// a foreign key.
    /// </summary>
    [Key]
    [StringLength(50)]
    public string LanguageCode { get; set; }

    [Key]
    public int LanguageMessageTypeId { get; set; }

    [StringLength(4000)]
    public string ItemText { get; set; }

    /// <summary>
    /// Only the message type is linked. LanguageItemId has no navigation.
    /// </summary>
    [ForeignKey("LanguageMessageTypeId")]
    [InverseProperty("vts_tbMultiLanguageText")]
    public virtual vts_tbLanguageMessageType LanguageMessageType { get; set; }
}
