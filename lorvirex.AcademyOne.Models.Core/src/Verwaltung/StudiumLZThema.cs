/*
 * Holds the topic of a StudiumLZ, with long and short titles, an optional supervising SeminarDoz
 * and registration and submission dates.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudiumLZThema")]
[Index("Betreuer", Name = "StudiumLZThema$SeminarDozStudiumLZThema")]
[Index("StudiumLZID", Name = "StudiumLZThema$StudiumLZID")]
[Index("StudiumLZID", Name = "StudiumLZThema$StudiumLZStudiumLZThema", IsUnique = true)]
public class StudiumLZThema
{
    /// <summary>
    /// Shared key with StudiumLZ: being both key and foreign key, it limits each StudiumLZ to a
    /// single topic row.
    /// </summary>
    [Key]
    public int StudiumLZID { get; set; }

    [StringLength(255)]
    public string? LangTitel { get; set; }

    [StringLength(255)]
    public string? KurzTitel { get; set; }

    /// <summary>
    /// Nullable, so a topic row can be saved without a supervisor.
    /// </summary>
    public int? Betreuer { get; set; }

    [Precision(0)]
    public DateTime? Anmeldedatum { get; set; }

    [Precision(0)]
    public DateTime? Abgabedatum { get; set; }

    [ForeignKey("Betreuer")]
    [InverseProperty("StudiumLZThemas")]
    public virtual SeminarDoz? BetreuerNavigation { get; set; }

    [ForeignKey("StudiumLZID")]
    [InverseProperty("StudiumLZThema")]
    public virtual StudiumLZ StudiumLZ { get; set; } = null!;
}
