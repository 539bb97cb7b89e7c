/*
 * Maps the ZahlungBemerkungen table. Each free-text remark is tied by the required ZahlungID to
 * one Zahlung and stamped with a date and a handler name of at most 255 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ZahlungBemerkungen")]
public partial class ZahlungBemerkungen
{
    [Key]
    public int ZahlungBemerkungId { get; set; }

    public int ZahlungID { get; set; }

    public DateTime EintragDatum { get; set; }

    [StringLength(255)]
    public string Sachbearbeiter { get; set; }

    /// <summary>
    /// No StringLength is set, so Bemerkung has no length limit in this mapping.
    /// </summary>
    public string Bemerkung { get; set; }

    [ForeignKey("ZahlungID")]
    [InverseProperty("ZahlungBemerkungens")]
    public virtual Zahlung Zahlung { get; set; }
}
