/*
 * Holds one row of an education partner's applicant search: company, postal code, programme,
 * e-mail, send date and the number of people contacted.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

public class BildungspartnerBewerberSucheViewModel
{
    public int Id { get; set; }

    public int BildungspartnerId { get; set; }

    public int? BildungspartnerKontaktId { get; set; }

    public string? Firma { get; set; }

    public string? Plz { get; set; }

    public string? STUDGANGKEY { get; set; }

    public string? Studiengang { get; set; }

    public string? EMail { get; set; }

    public DateTime? VerschicktDatum { get; set; }

    public int AnzahlAngeschriebene { get; set; }
}
