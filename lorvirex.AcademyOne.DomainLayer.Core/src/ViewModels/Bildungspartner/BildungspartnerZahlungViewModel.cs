/*
 * Extends a payment view with the participant's company, id, course key and name, plus two labels
 * built from them.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

public class BildungspartnerZahlungViewModel: ZahlungViewModel
{
    public string? Firma { get; set; }
    public int? Studid { get; set; }
    public string? KursKey { get; set; }
    public string? Nachname { get; set; }
    public string? Vorname { get; set; }
    /// <summary>
    /// Studid 42, KursKey K1 and the name Anna Muster give "42-K1 Anna Muster". A null part leaves
    /// an empty gap.
    /// </summary>
    public string TeilnehmerMitStudidKursKey => $"{Studid}-{KursKey} {Vorname} {Nachname}";
    public string TeilnehmerVornameNachname => $"{Vorname} {Nachname}";
}
