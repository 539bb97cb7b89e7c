/*
 * Links a Rabattpartner to a TemplateStudiengang by its string key, with a nullable IsGesperrt
 * flag for each pair.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("RabattpartnerStudiengaenge")]
public partial class RabattpartnerStudiengaenge
{
    [Key]
    public int RabattpartnerStudiengangId { get; set; }

    public int RabattId { get; set; }

    /// <summary>
    /// The foreign key is a required string of at most 6 characters, and it must match the key of
    /// an existing TemplateStudiengang row.
    /// </summary>
    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    public bool? IsGesperrt { get; set; }

    [ForeignKey("RabattId")]
    [InverseProperty("RabattpartnerStudiengaenges")]
    public virtual Rabattpartner Rabatt { get; set; } = null!;

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("RabattpartnerStudiengaenges")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;
}
