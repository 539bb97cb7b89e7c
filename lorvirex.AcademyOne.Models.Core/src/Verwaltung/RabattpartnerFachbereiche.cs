/*
 * Links a Rabattpartner to a TemplateStudiengangBereich id and optionally a Fakultaet id. Only the
 * partner has a navigation, so the other ids are plain int columns here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("RabattpartnerFachbereiche")]
public partial class RabattpartnerFachbereiche
{
    [Key]
    public int RabattpartnerFachereichId { get; set; }

    public int RabattId { get; set; }

    public int TemplateStudiengangBereichId { get; set; }

    public int? FakultaetId { get; set; }

    [ForeignKey("RabattId")]
    [InverseProperty("RabattpartnerFachbereiches")]
    public virtual Rabattpartner Rabatt { get; set; } = null!;
}
