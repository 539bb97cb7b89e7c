/*
 * Names a quota type that both contact-level quota rows and Bildungspartner rows refer to through
 * navigations called KontingentTypNavigation. The two InverseProperty attributes pair those
 * navigations with these collections. Both collections start empty, so new instances can be added
 * without a null check.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerKontingentTyp")]
public partial class BildungspartnerKontingentTyp
{
    [Key]
    public int BildungspartnerKontingentTypId { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    [InverseProperty("KontingentTypNavigation")]
    public virtual ICollection<BildungspartnerKontaktKontingente> BildungspartnerKontaktKontingentes { get; set; } = new List<BildungspartnerKontaktKontingente>();

    [InverseProperty("KontingentTypNavigation")]
    public virtual ICollection<Bildungspartner> Bildungspartners { get; set; } = new List<Bildungspartner>();
}
