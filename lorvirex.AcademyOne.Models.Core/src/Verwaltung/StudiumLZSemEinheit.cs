/*
 * Adds seminar invitation data to a StudiumLZ: the StudentSeminar it belongs to, whether an
 * invitation went out and when a reminder was sent.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudiumLZSemEinheit")]
[Index("StudentSeminar", Name = "StudiumLZSemEinheit$FK1_StudiumLZSemEinheit_StudentSeminar")]
[Index("StudiumLZID", Name = "StudiumLZSemEinheit$StudiumLZID")]
[Index("StudiumLZID", Name = "StudiumLZSemEinheit$StudiumLZStudiumLZSemEinheit", IsUnique = true)]
public class StudiumLZSemEinheit
{
    /// <summary>
    /// The key is also the foreign key to StudiumLZ, so each StudiumLZ has at most one such row;
    /// the unique index states the same rule.
    /// </summary>
    [Key]
    public int StudiumLZID { get; set; }

    public bool? eingeladen { get; set; }

    public int StudentSeminar { get; set; }

    [Precision(0)]
    public DateTime? ErinnertAm { get; set; }

    [ForeignKey("StudentSeminar")]
    [InverseProperty("StudiumLZSemEinheits")]
    public virtual StudentSeminar StudentSeminarNavigation { get; set; } = null!;

    [ForeignKey("StudiumLZID")]
    [InverseProperty("StudiumLZSemEinheit")]
    public virtual StudiumLZ StudiumLZ { get; set; } = null!;
}
