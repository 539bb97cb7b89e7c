/*
 * Maps the TxtBausteinWertabfrage table. Each row belongs to exactly one TxtDokumente row through
 * the required Dokument key, and holds a name, a default, two data-type codes and bounds.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtBausteinWertabfrage")]
[Index("Dokument", Name = "TxtBausteinWertabfrage$FK1_TxtBausteinWertabfrage_TxtDokumente")]
public class TxtBausteinWertabfrage
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    [StringLength(255)]
    public string? Standard { get; set; }

    public int? Datentyp { get; set; }

    /// <summary>
    /// Min and Max are stored as strings rather than numbers, so a range check has to parse them
    /// first.
    /// </summary>
    [StringLength(255)]
    public string? Min { get; set; }

    [StringLength(255)]
    public string? Max { get; set; }

    public int? DatentypAusgabe { get; set; }

    public int Dokument { get; set; }

    [ForeignKey("Dokument")]
    [InverseProperty("TxtBausteinWertabfrages")]
    public virtual TxtDokumente DokumentNavigation { get; set; }
}
