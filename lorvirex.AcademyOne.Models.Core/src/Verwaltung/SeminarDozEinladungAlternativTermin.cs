/*
 * Maps one alternative date range, DatumVon to DatumBis, for a SeminarDozEinladung. The
 * non-nullable SeminarDozEinladungId makes the parent required, and the class does not check that
 * DatumVon precedes DatumBis.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("SeminarDozEinladungAlternativTermin")]
public partial class SeminarDozEinladungAlternativTermin
{
    [Key]
    public int SeminarDozEinladungAlternativTerminId { get; set; }

    public int SeminarDozEinladungId { get; set; }

    public DateTime DatumVon { get; set; }

    public DateTime DatumBis { get; set; }

    [ForeignKey("SeminarDozEinladungId")]
    [InverseProperty("SeminarDozEinladungAlternativTermins")]
    public virtual SeminarDozEinladung SeminarDozEinladung { get; set; } = null!;
}
