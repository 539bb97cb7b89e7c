/*
 * Records one TeilnehmerAnschreiben entry for a StudentKur, with a date, VersandArt, document
 * type, optional file path and optional Sachbearbeiter. All three references are required because
 * their key columns are non-nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilnehmerAnschreiben")]
public partial class TeilnehmerAnschreiben
{
    [Key]
    public int TeilnehmerAnschreibenId { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    public DateTime Datum { get; set; }

    public int VersandArtId { get; set; }

    public int DokumentTypId { get; set; }

    [StringLength(500)]
    public string? FilePath { get; set; }

    [StringLength(255)]
    public string? Sachbearbeiter { get; set; }

    [ForeignKey("DokumentTypId")]
    [InverseProperty("TeilnehmerAnschreibens")]
    public virtual lst_TxtDokumententyp DokumentTyp { get; set; } = null!;

    /// <summary>
    /// EF matches a composite foreign key to the principal key by position, so these two names must
    /// follow the order of StudentKur's key columns.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("TeilnehmerAnschreibens")]
    public virtual StudentKur StudentKur { get; set; } = null!;

    [ForeignKey("VersandArtId")]
    [InverseProperty("TeilnehmerAnschreibens")]
    public virtual VersandArt VersandArt { get; set; } = null!;
}
