/*
 * Maps the HochschulstatistikStudienfach table: StudienfachId is the key, Signatur is capped at
 * ten characters and Name has no length limit set here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("HochschulstatistikStudienfach")]
public partial class HochschulstatistikStudienfach
{
    [Key]
    public int StudienfachId { get; set; }

    [StringLength(10)]
    public string? Signatur { get; set; }

    public string? Name { get; set; }
}
