/*
 * Text resource stored under a unique name of up to 150 characters, with a comment and a required
 * type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TextRessourcen")]
public class TextRessourcen
{
    [Key]
    [StringLength(150)]
    public string Name { get; set; } = null!;

    public string Text { get; set; }

    public string Kommentar { get; set; }

    /// <summary>
    /// Non-nullable foreign key, so every row must reference an existing TextRessourceType.
    /// </summary>
    public int RessourceTyp { get; set; }

    public bool? IsDeleted { get; set; }

    [ForeignKey("RessourceTyp")]
    [InverseProperty("TextRessourcens")]
    public virtual TextRessourceType RessourceTypNavigation { get; set; } = null!;
}
