namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Rechnungswesen;

/// <summary>
///     ViewModel für die Zahlung im Format Zugferd
/// </summary>
public class ZugferdZahlungViewModel
{
    /// <summary>
    ///     ID der Zahlung
    /// </summary>
    public string ZahlungId { get; set; } = string.Empty;

    /// <summary>
    ///     Betrag des Sollbetrags
    /// </summary>
    public decimal BetragSoll { get; set; }

    /// <summary>
    ///     Betrag der Mehrwertsteuer
    /// </summary>
    public decimal BetragMwSt { get; set; }

    /// <summary>
    ///     Art der Gebühr
    /// </summary>
    public string Gebuehrart { get; set; } = string.Empty;

    /// <summary>
    ///     Offener Betrag
    /// </summary>
    public decimal BetragOffen { get; set; }

    /// <summary>
    ///     Betrag der IST-Zahlung
    /// </summary>
    public decimal BetragIst => BetragSoll - BetragOffen;
}
