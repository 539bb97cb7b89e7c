/*
 * Maps the AktionsTypen lookup table: an integer key, a required name, and the Aktionen rows that
 * reference the type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AktionsTypen")]
public class AktionsTypen
{
    [Key]
    public int ID { get; set; }

    [Required]
    public string Name { get; set; } = null!;

    [InverseProperty("AktionsTyp")]
    public virtual ICollection<Aktionen> Aktionens { get; set; } = new List<Aktionen>();
}
