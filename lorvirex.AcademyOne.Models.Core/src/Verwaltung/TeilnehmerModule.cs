/*
 * Maps a module record for one StudentKur, keyed by its own Guid and tied to a required Modul and
 * an optional Modultyp. It holds grades, credit values, status flags and a set of print and
 * milestone dates. Revision, StudiumLZModule and StudiumSem rows hang off it through their
 * TeilnehmerModul navigations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilnehmerModule")]
public partial class TeilnehmerModule
{
    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    public Guid ModulID { get; set; }

    [Key]
    public Guid TeilnehmerModulID { get; set; }

    /// <summary>
    /// CreditPoints and Note are nullable doubles, so arithmetic on them needs a null check and may
    /// show binary rounding.
    /// </summary>
    public double? CreditPoints { get; set; }

    public double? Note { get; set; }

    /// <summary>
    /// Non-nullable, so it is false unless set.
    /// </summary>
    public bool Anerkannt { get; set; }

    public DateTime? StartDatum { get; set; }

    public bool? PraxisberichtBestanden { get; set; }

    public DateTime? EingangsDatum { get; set; }

    public int? ModulTypId { get; set; }

    /// <summary>
    /// Only Buchungsdatum and PrintAbschlussDatum use the datetime column type. The other date
    /// properties take the provider's default date type, which has a different precision.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? Buchungsdatum { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? PrintAbschlussDatum { get; set; }

    public bool? BerechnungManuell { get; set; }

    public bool? PraxisberichtHasAusbilderCheck { get; set; }

    public bool? HasPraxisbericht { get; set; }

    public DateTime? EingereichtDatum { get; set; }

    public DateTime? PrintLizenz { get; set; }

    public DateTime? PrintZertifikat { get; set; }

    public DateTime? PrintZeugnis { get; set; }

    public DateTime? PrintDiplom { get; set; }

    public bool? Gesperrt { get; set; }

    public DateTime? AblaufDatum { get; set; }

    [ForeignKey("ModulID")]
    [InverseProperty("TeilnehmerModules")]
    public virtual Modul Modul { get; set; } = null!;

    [ForeignKey("ModulTypId")]
    [InverseProperty("TeilnehmerModules")]
    public virtual Modultyp? ModulTyp { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("TeilnehmerModules")]
    public virtual StudentKur StudentKur { get; set; } = null!;

    /// <summary>
    /// All three collections start empty, never null, on a new object.
    /// </summary>
    [InverseProperty("TeilnehmerModul")]
    public virtual ICollection<Revision> Revisions { get; set; } = new List<Revision>();

    [InverseProperty("TeilnehmerModul")]
    public virtual ICollection<StudiumLZModule> StudiumLZModules { get; set; } = new List<StudiumLZModule>();

    [InverseProperty("TeilnehmerModul")]
    public virtual ICollection<StudiumSem> StudiumSems { get; set; } = new List<StudiumSem>();
}
