using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Describes a question library, with a name, a description, a default language code and its
/// languages and questions.
/// </summary>
public class vts_tbLibrary
{
    [Key]
    public int LibraryId { get; set; }

    [StringLength(255)]
    public string LibraryName { get; set; }

    /// <summary>
    /// Mapped to the ntext column type instead of the default nvarchar mapping.
    /// </summary>
    [Column(TypeName = "ntext")]
    public string Description { get; set; }

    [StringLength(50)]
    public string DefaultLanguageCode { get; set; }

    /// <summary>
    /// Plain nullable integer: no navigation is declared for it here.
    /// </summary>
    public int? LibraryTypId { get; set; }

    /// <summary>
    /// Each collection starts as an empty list.
    /// </summary>
    [InverseProperty("Library")]
    public virtual ICollection<vts_tbLibraryLanguage> vts_tbLibraryLanguage { get; set; } = new List<vts_tbLibraryLanguage>();

    [InverseProperty("Library")]
    public virtual ICollection<vts_tbQuestion> vts_tbQuestion { get; set; } = new List<vts_tbQuestion>();
}
