/*
 * Join row between a BildungspartnerKontakte contact (int key) and a Modul (Guid key). Both
 * foreign keys are non-nullable, so each row needs both ends, and EF Core fills the null!
 * navigations when it loads them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerKontaktModule")]
public partial class BildungspartnerKontaktModule
{
    [Key]
    public int BildungspartnerKontaktModulId { get; set; }

    public int BildungspartnerKontaktId { get; set; }

    public Guid ModulId { get; set; }

    [ForeignKey("BildungspartnerKontaktId")]
    [InverseProperty("BildungspartnerKontaktModules")]
    public virtual BildungspartnerKontakte BildungspartnerKontakt { get; set; } = null!;

    [ForeignKey("ModulId")]
    [InverseProperty("BildungspartnerKontaktModules")]
    public virtual Modul Modul { get; set; } = null!;
}
