/*
 * Maps SeminarDozEinladungPotenziell rows, which pair a SeminarDoz with a Seminar and can
 * reference a SeminarDetail as WorkshopTemplate. Both pairing keys are non-nullable and therefore
 * required; Ranking and EinladungTyp are optional.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("SeminarDozEinladungPotenziell")]
public partial class SeminarDozEinladungPotenziell
{
    [Key]
    public int SeminarDozEinladungPotenziellId { get; set; }

    public int SeminarId { get; set; }

    public int SeminarDozId { get; set; }

    /// <summary>
    /// Ranking is nullable and nothing here makes it unique per Seminar, so ordering by it must
    /// handle null and ties.
    /// </summary>
    public int? Ranking { get; set; }

    public int? EinladungTyp { get; set; }

    public int? WorkshopTemplateId { get; set; }

    [ForeignKey("SeminarId")]
    [InverseProperty("SeminarDozEinladungPotenziells")]
    public virtual Seminar Seminar { get; set; } = null!;

    [ForeignKey("SeminarDozId")]
    [InverseProperty("SeminarDozEinladungPotenziells")]
    public virtual SeminarDoz SeminarDoz { get; set; } = null!;

    [ForeignKey("WorkshopTemplateId")]
    [InverseProperty("SeminarDozEinladungPotenziells")]
    public virtual SeminarDetail? WorkshopTemplate { get; set; }
}
