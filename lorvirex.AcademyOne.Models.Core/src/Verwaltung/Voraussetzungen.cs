/*
 * Maps the Voraussetzungen table, where each row defines one requirement. It holds names and
 * descriptions for internal, external and DMS use, upload rules given by allowed extensions and
 * size, and several flags. It may belong to a VoraussetzungenGruppe, a Zulassungswege row and a
 * BildungspartnerDokumenteTyp. It is listed by TemplateStudiengangVoraussetzungen rows and by the
 * VoraussetzungenAbhaengigkeiten rows that name it in VoraussetzungAusloeser.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Voraussetzungen")]
public class Voraussetzungen
{
    [Key]
    public int VoraussetzungId { get; set; }

    public string Name { get; set; }

    public string Beschreibung { get; set; }

    public int? Ranking { get; set; }

    /// <summary>
    /// AllowedExtensions is a single string and AllowedSize a nullable int, and this class checks
    /// neither one.
    /// </summary>
    public string AllowedExtensions { get; set; }

    public int? AllowedSize { get; set; }

    public bool Pflicht { get; set; }

    public bool Upload { get; set; }

    public bool OnlineAnmeldung { get; set; }

    public int VoraussetzungTyp { get; set; }

    public bool? IsEditAllowForEveryone { get; set; }

    public bool? PerPost { get; set; }

    public string BeschreibungDMS { get; set; }

    public string BeschreibungExtern { get; set; }

    public string NameExtern { get; set; }

    public int? Zulassungsweg { get; set; }

    public int? VoraussetzungGruppeId { get; set; }

    public int? AusbildungTyp { get; set; }

    public bool? UploadIntern { get; set; }

    [StringLength(255)]
    public string UniqueName { get; set; }

    public int? BildungspartnerDokumentTypId { get; set; }

    public bool? Gesperrt { get; set; }

    [ForeignKey("BildungspartnerDokumentTypId")]
    [InverseProperty("Voraussetzungens")]
    public virtual BildungspartnerDokumenteTyp BildungspartnerDokumentTyp { get; set; }

    [ForeignKey("VoraussetzungGruppeId")]
    [InverseProperty("Voraussetzungens")]
    public virtual VoraussetzungenGruppe VoraussetzungGruppe { get; set; }

    [ForeignKey("Zulassungsweg")]
    [InverseProperty("Voraussetzungens")]
    public virtual Zulassungswege ZulassungswegNavigation { get; set; }

    [InverseProperty("Voraussetzung")]
    public virtual ICollection<TemplateStudiengangVoraussetzungen> TemplateStudiengangVoraussetzungens { get; set; } = new List<TemplateStudiengangVoraussetzungen>();

    /// <summary>
    /// Only the Ausloeser side of each dependency can be navigated from here.
    /// </summary>
    [InverseProperty("VoraussetzungAusloeser")]
    public virtual ICollection<VoraussetzungenAbhaengigkeiten> VoraussetzungenAbhaengigkeitens { get; set; } = new List<VoraussetzungenAbhaengigkeiten>();
}
