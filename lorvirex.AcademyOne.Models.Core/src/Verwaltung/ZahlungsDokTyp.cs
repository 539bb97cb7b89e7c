/*
 * Lookup table of document types, each with a required name of up to 200 characters.
 * ZahlungsDokumente rows point here through their Typ column.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ZahlungsDokTyp")]
public partial class ZahlungsDokTyp
{
    [Key]
    public int Id { get; set; }

    [Required]
    [StringLength(200)]
    public string Name { get; set; }

    [InverseProperty("TypNavigation")]
    public virtual ICollection<ZahlungsDokumente> ZahlungsDokumentes { get; set; } = new List<ZahlungsDokumente>();
}
