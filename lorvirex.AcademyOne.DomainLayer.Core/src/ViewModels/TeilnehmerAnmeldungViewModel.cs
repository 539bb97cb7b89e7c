/*
 * Collects the data of one registration form. It holds an optional partner and company, a contact
 * person in the VP-prefixed fields, the participant's own address and contact data, and the
 * requested programme, start date and variant.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels;

public class TeilnehmerAnmeldungViewModel
{
    public int? BildungspartnerId { get; set; }
    public string? Firma { get; set; }

    public int? VPAnrede { get; set; }
    public string? VPVorname { get; set; }
    public string? VPNachname { get; set; }
    public string? VPStrasse { get; set; }
    public string? VPPlz { get; set; }
    public string? VPOrt { get; set; }
    public string? VPEmail { get; set; }
    public string? VPTelefon { get; set; }

    public int? Anrede { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public string? Email { get; set; }
    public string? Plz { get; set; }
    public string? Ort { get; set; }
    public string? Strasse { get; set; }
    public string? Telefon { get; set; }
    /// <summary>
    /// Defaults to "Deutschland", so a form that never sets the country still carries one. The VP
    /// address has no country field.
    /// </summary>
    public string Land { get; set; } = "Deutschland";
    public string? StudiengangKey { get; set; }
    public string? Staatsangehoerigkeit { get; set; }
    public DateTime? Beginn    { get; set; }
    public DateTime? Geburtstag { get; set; }
    public int? VarianteId { get; set; }
}
