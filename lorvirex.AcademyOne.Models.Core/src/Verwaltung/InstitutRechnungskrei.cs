/*
 * Maps a link row between an Institut and a Rechnungskrei, stored with lfdNr. The row is keyed by
 * its own ID rather than by the pair. Both foreign keys are required, and each has a named,
 * non-unique index.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Index("InstitutID", Name = "InstitutRechnungskreis$FK1_InstitutRechnungskreis_Institut")]
[Index("RechnungskreisID", Name = "InstitutRechnungskreis$FK1_InstitutRechnungskreis_Rechnungskreis")]
public partial class InstitutRechnungskrei
{
    [Key]
    public int ID { get; set; }

    public int RechnungskreisID { get; set; }

    public int InstitutID { get; set; }

    public int lfdNr { get; set; }

    [ForeignKey("InstitutID")]
    [InverseProperty("InstitutRechnungskreis")]
    public virtual Institut Institut { get; set; } = null!;

    [ForeignKey("RechnungskreisID")]
    [InverseProperty("InstitutRechnungskreis")]
    public virtual Rechnungskrei Rechnungskreis { get; set; } = null!;
}
