/*
 * Maps the AktionAnhang table: a named binary attachment with an active flag that belongs to
 * exactly one Aktionen row through the required AktionId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AktionAnhang")]
public class AktionAnhang
{
    [Key]
    public int AktionAnhangId { get; set; }

    public int AktionId { get; set; }

    public bool Aktiv { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    /// <summary>
    /// The whole attachment content is held in this row as a byte array.
    /// </summary>
    public byte[]? Anhang { get; set; }

    [ForeignKey("AktionId")]
    [InverseProperty("AktionAnhangs")]
    public virtual Aktionen Aktion { get; set; } = null!;
}
