/*
 * Defines a document type that pool entries and Voraussetzungen rows point to. EF Core fills the
 * two collections from those dependents' BildungspartnerDokumentTyp navigations, as the
 * InverseProperty names state.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerDokumenteTyp")]
public partial class BildungspartnerDokumenteTyp
{
    [Key]
    public int BildungspartnerDokumentTypId { get; set; }

    public bool Aktiv { get; set; }

    public string? Name { get; set; }

    public string? Beschreibung { get; set; }

    /// <summary>
    /// Unlike Aktiv, both of these flags are nullable bool, so readers must handle null separately
    /// from false.
    /// </summary>
    public bool? IsOnlineAnmeldung { get; set; }

    public bool? IsBildungspartner { get; set; }

    [InverseProperty("BildungspartnerDokumentTyp")]
    public virtual ICollection<BildungspartnerDokumentePool> BildungspartnerDokumentePools { get; set; } = new List<BildungspartnerDokumentePool>();

    [InverseProperty("BildungspartnerDokumentTyp")]
    public virtual ICollection<Voraussetzungen> Voraussetzungens { get; set; } = new List<Voraussetzungen>();
}
