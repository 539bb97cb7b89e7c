/*
 * Entity for table Formulare: an integer key ID plus an optional form name of up to 50 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Formulare")]
public class Formulare
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string? Formular { get; set; }
}
