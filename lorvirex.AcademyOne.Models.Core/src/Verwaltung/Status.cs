/*
 * Entity for the Status table, keyed by a one-character string, with a display text, a colour
 * string and a nullable width. Static properties group status letters into named sets. It lists
 * the StatusVerlauf and StudentKur rows that point at a status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Status")]
[Index("StatusID", Name = "Status$StatusID")]
public class Status
{
    /// <summary>
    /// Each static set is built anew on every access, so a caller may modify the returned set
    /// without affecting later reads. The sets overlap: "a" is in AktiveStatus, AktuelleStatus and
    /// SynchronisierungStatus, and "s", "w", "v" and "t" are in both InAktiveStatus and
    /// TeilnehmerStatus. Membership in one set therefore does not exclude another.
    /// </summary>
    public static HashSet<string> AktiveStatus => new() { "a", "p", "x" };

    public static HashSet<string> AbgeschlosseneStatus => new() { "m", "o" };


    public static HashSet<string> InAktiveStatus => new() { "k", "s", "w", "n", "v", "t" };

    public static HashSet<string> AktuelleStatus => new() { "a", "n", "f" };

    public static HashSet<string> SynchronisierungStatus => new() { "a", "m", "o", "x", "f", "n", "p" };

    public static HashSet<string> TeilnehmerStatus => new() { "s", "w", "v", "t" };

    /// <summary>
    /// At most one character, the same form as the letters in the static sets.
    /// </summary>
    [Key]
    [StringLength(1)]
    public string StatusID { get; set; }

    /// <summary>
    /// The property cannot share the class name, so Column maps Status1 to the Status column.
    /// </summary>
    [StringLength(20)]
    [Column("Status")]
    public string Status1 { get; set; }

    [StringLength(20)]
    public string Farbe { get; set; }

    public int? Breite { get; set; }

    [InverseProperty("Status")]
    public virtual ICollection<StatusVerlauf> StatusVerlaufs { get; set; } = new List<StatusVerlauf>();

    [InverseProperty("Status")]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();
}
