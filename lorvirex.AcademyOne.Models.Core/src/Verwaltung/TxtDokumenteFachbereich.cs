/*
 * Maps the TxtDokumenteFachbereich join table, linking a TxtDokumente row to a
 * TemplateStudiengangBereich row. Both keys are non-nullable ints, so each row names exactly one
 * of each.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtDokumenteFachbereich")]
public class TxtDokumenteFachbereich
{
    [Key]
    public int Id { get; set; }

    public int DokumentId { get; set; }

    public int BereichId { get; set; }

    [ForeignKey("BereichId")]
    [InverseProperty("TxtDokumenteFachbereiches")]
    public virtual TemplateStudiengangBereich Bereich { get; set; }

    [ForeignKey("DokumentId")]
    [InverseProperty("TxtDokumenteFachbereiches")]
    public virtual TxtDokumente Dokument { get; set; }
}
