/*
 * Maps the Zahlungsweise table: a key, a required name and an integer Intervall, with the
 * StudentKur rows that refer to each entry.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Zahlungsweise")]
public partial class Zahlungsweise
{
    [Key]
    public int ZahlungsweiseID { get; set; }

    /// <summary>
    /// Named Zahlungsweise1 because a member may not share its class's name. Column maps it back to
    /// Zahlungsweise, with a limit of 50 characters.
    /// </summary>
    [Required]
    [Column("Zahlungsweise")]
    [StringLength(50)]
    public string Zahlungsweise1 { get; set; }

    public int Intervall { get; set; }

    [InverseProperty("Zahlungsweise")]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();
}
