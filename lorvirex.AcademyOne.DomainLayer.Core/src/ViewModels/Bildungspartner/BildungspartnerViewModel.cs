/*
 * Holds an education partner's session view: ids, counts of contracts, documents, reports and
 * modules, release flags, branding and tokens. Several Count properties feed matching Has
 * properties, which are true only when the count is above zero. HasAccountManagement, HasAzubis
 * and HasStudiengang are instead set directly.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

public class BildungspartnerViewModel
{
    public int? AdressId { get; set; }

    public int BildungspartnerId { get; set; }

    public int BildungspartnerKontaktId { get; set; }

    public int CountAbgeschlosseneVertraege { get; set; }

    public int CountAnsprechpartner { get; set; }

    public int CountAusbildungsnachweise { get; set; }

    public int CountDokumente { get; set; }

    public int CountOffeneAusbildungsnachweise { get; set; }

    public int CountOffeneVertraege { get; set; }
    public int CountOffenePraxisberichte { get; set; }
    public int CountPraxisberichte { get; set; }
    public int CountInterneWahlmodule { get; set; }

    public int? KontingentTyp { get; set; }

    public string? EMail { get; set; }

    public string? Firma { get; set; }

    public string? Fachbereich { get; set; }

    public bool FreigabeBewerberdatenbank { get; set; }

    public bool FreigabeJoborama { get; set; }

    public string? BodyClass { get; set; }

    public string? Farbe { get; set; }

    public string? LogoUrl { get; set; }

    /// <summary>
    /// A count of zero or a negative count both give false, so counts that were never set hide the
    /// related feature.
    /// </summary>
    public bool HasAbgeschlosseneVertraege => CountAbgeschlosseneVertraege > 0;

    public bool HasAccountManagement { get; set; }

    public bool HasAnsprechpartner => CountAnsprechpartner > 0;

    public bool HasAzubis { get; set; }

    public bool HasAusbildungsnachweise => CountAusbildungsnachweise > 0;

    public bool HasDokumente => CountDokumente > 0;

    public bool HasPraxisberichte => CountPraxisberichte > 0;

    public bool HasStudiengang { get; set; }

    /// <summary>
    /// Driven by CountOffeneVertraege, not by the count of closed contracts.
    /// </summary>
    public bool HasOffeneVertrage => CountOffeneVertraege > 0;
    public bool HasInterneWahlmodule => CountInterneWahlmodule > 0;

    public bool IsKontigentUser { get; set; }

    public bool UseAnmeldungMatching { get; set; }
    
    /// <summary>
    /// Token, DMSToken and SessionId are plain strings here, and nothing in this type fills or
    /// checks them.
    /// </summary>
    public string? Token { get; set; }

    public string? Telefon { get; set; }
    
    
    public string? DMSToken { get; set; }
    
    public string? SessionId { get; set; }
}
