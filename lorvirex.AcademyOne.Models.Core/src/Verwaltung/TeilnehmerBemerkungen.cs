/*
 * Links one Bemerkung to a StudentKur. The row is keyed by its own IDTeilnehmerBemerkung, not by
 * the first long column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilnehmerBemerkungen")]
public partial class TeilnehmerBemerkungen
{
    public long BemerkungID { get; set; }

    public int Studid { get; set; }

    [Required]
    [StringLength(50)]
    public string Kurskey { get; set; } = null!;

    [Key]
    public long IDTeilnehmerBemerkung { get; set; }

    [ForeignKey("BemerkungID")]
    [InverseProperty("TeilnehmerBemerkungens")]
    public virtual Bemerkung Bemerkung { get; set; } = null!;

    /// <summary>
    /// Studid and Kurskey are matched in this order to StudentKur's key, and both must be set
    /// because neither is nullable.
    /// </summary>
    [ForeignKey("Studid, Kurskey")]
    [InverseProperty("TeilnehmerBemerkungens")]
    public virtual StudentKur StudentKur { get; set; } = null!;
}
