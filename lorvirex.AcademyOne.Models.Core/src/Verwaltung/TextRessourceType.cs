/*
 * Lookup table of text resource types, mapped by attributes; each type lists the TextRessourcen
 * rows whose RessourceTyp points to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TextRessourceType")]
public class TextRessourceType
{
    [Key]
    public int idTextRessourceType { get; set; }

    [Required]
    [StringLength(250)]
    public string TextRessourceTyp { get; set; }

    /// <summary>
    /// Starts empty so adding works before loading.
    /// </summary>
    [InverseProperty("RessourceTypNavigation")]
    public virtual ICollection<TextRessourcen> TextRessourcens { get; set; } = new List<TextRessourcen>();
}
