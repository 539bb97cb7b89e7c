/*
 * Maps SeminarDozEinladung rows, which link one SeminarDoz to one SeminarEinheit and can also
 * reference a SeminarEinheitDetail as Workshop. Each row holds dates, a status code and a type
 * code, and its alternative date ranges are child SeminarDozEinladungAlternativTermin rows.
 * SeminarDozId and SemEinheitId are non-nullable, so both references must be present when saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("SeminarDozEinladung")]
public partial class SeminarDozEinladung
{
    [Key]
    public int SeminarDozEinladungId { get; set; }

    public int SeminarDozId { get; set; }

    public int SemEinheitId { get; set; }

    public DateTime? Einladungsdatum { get; set; }

    /// <summary>
    /// Status and EinladungTyp are bare ints with no enum or range check here. This class does not
    /// update StatusAenderungDatum when Status changes.
    /// </summary>
    public int? Status { get; set; }

    public DateTime? StatusAenderungDatum { get; set; }

    public int? EinladungTyp { get; set; }

    public int? WorkshopId { get; set; }

    public string? Bemerkung { get; set; }

    [ForeignKey("SemEinheitId")]
    [InverseProperty("SeminarDozEinladungs")]
    public virtual SeminarEinheit SemEinheit { get; set; } = null!;

    [InverseProperty("SeminarDozEinladung")]
    public virtual ICollection<SeminarDozEinladungAlternativTermin> SeminarDozEinladungAlternativTermins { get; set; } = new List<SeminarDozEinladungAlternativTermin>();

    [ForeignKey("SeminarDozId")]
    [InverseProperty("SeminarDozEinladungs")]
    public virtual SeminarDoz SeminarDoz { get; set; } = null!;

    [ForeignKey("WorkshopId")]
    [InverseProperty("SeminarDozEinladungs")]
    public virtual SeminarEinheitDetail? Workshop { get; set; }
}
