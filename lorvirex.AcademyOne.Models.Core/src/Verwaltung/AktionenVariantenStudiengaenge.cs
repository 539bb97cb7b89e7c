/*
 * Maps the link table between an AktionenVarianten row and a study-programme key of up to six
 * characters. Its composite primary key allows each pair only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AktionenVariantenStudiengaenge")]
[PrimaryKey("AktionenVariantenId", nameof(STUDGANGKEY))]
public class AktionenVariantenStudiengaenge
{
    [Key]
    public int AktionenVariantenId { get; set; }

    [Key]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    [ForeignKey("AktionenVariantenId")]
    [InverseProperty("AktionenVariantenStudiengaenges")]
    public virtual AktionenVarianten AktionenVarianten { get; set; } = null!;
}
