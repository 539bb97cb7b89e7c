namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Rechnungswesen;

/// <summary>
///     ViewModel für die Rechnungserstellung im Format Zugferd
/// </summary>
public class ZugferdRechnungViewModel
{
    /// <summary>
    ///     Rechnungsnummer
    /// </summary>
    public string RechnungNummer { get; set; } = string.Empty;

    /// <summary>
    ///     Gesamtsumme der Rechnung
    /// </summary>
    public decimal RechnungSummeGesamt { get; set; }

    /// <summary>
    ///     Summe der Mehrwertsteuer
    /// </summary>
    public decimal RechnungSummeMwSt { get; set; }

    /// <summary>
    ///     Rechnungsname
    /// </summary>
    public string RechnungName { get; set; } = string.Empty;

    /// <summary>
    ///     Ist die Rechnung bereits bezahlt?
    /// </summary>
    public bool RechnungBezahlt => GezahlterBetrag == RechnungSummeGesamt;

    /// <summary>
    ///     Zahlungsform der Rechnung
    /// </summary>
    public int RechnungZahlform { get; set; }

    /// <summary>
    ///     Land des Rechnungsempfängers
    /// </summary>
    public string BuyerAdresseLand { get; set; } = "Deutschland";

    /// <summary>
    ///     Vorname des Rechnungsempfängers
    /// </summary>
    public string BuyerAdresseVorname { get; set; } = string.Empty;

    /// <summary>
    ///     Nachname des Rechnungsempfängers
    /// </summary>
    public string BuyerAdresseNachname { get; set; } = string.Empty;

    /// <summary>
    ///     Postleitzahl für die Rechnungsempfängeradresse
    /// </summary>
    public string BuyerAdressePLZ { get; set; } = string.Empty;

    /// <summary>
    ///     Ort für die Rechnungsempfängeradresse
    /// </summary>
    public string BuyerAdresseOrt { get; set; } = string.Empty;

    /// <summary>
    ///     Straße für die Rechnungsempfängeradresse
    /// </summary>
    public string BuyerAdresseStrasse { get; set; } = string.Empty;

    /// <summary>
    ///     E-Mail-Adresse des Rechnungsempfängers
    /// </summary>
    public string BuyerAdresseEMail { get; set; } = string.Empty;

    /// <summary>
    ///     IBAN des Rechnungsempfängers
    /// </summary>
    public string BuyerIBAN { get; set; }

    /// <summary>
    ///     BIC des Rechnungsempfängers
    /// </summary>
    public string BuyerBIC { get; set; }

    /// <summary>
    ///     Mandatsnummer des Rechnungsempfängers
    /// </summary>
    public string BuyerMandatNummer { get; set; }

    /// <summary>
    ///     Steuernummer
    /// </summary>
    public string RechnungSteuernummer { get; set; }

    /// <summary>
    ///     IBAN des Verkäufers
    /// </summary>
    public string SellerIBAN { get; set; }

    /// <summary>
    ///     BIC des Verkäufers
    /// </summary>
    public string SellerBIC { get; set; }

    /// <summary>
    ///     Betrag der Mehrwertsteuer
    /// </summary>
    public decimal RechnungMwSt { get; set; }

    /// <summary>
    ///     Fälligkeitsdatum der Rechnung
    /// </summary>
    public DateTime? RechnungFaelligkeit { get; set; }

    /// <summary>
    ///     Verwendungszweck
    /// </summary>
    public string Verwendungszweck { get; set; } = string.Empty;

    /// <summary>
    ///     Anzahl der Tage bis zur Zahlung
    /// </summary>
    public int DaysToPay
    {
        // The value depends on the current local clock, so it changes between reads.
        get
        {
            // With no due date the property reports zero days rather than a negative or unknown
            // value.
            if (!RechnungFaelligkeit.HasValue)
            {
                // Callers cannot tell "no due date" from "due within the next day", since both
                // give 0.
                return 0;
            }

            // TotalDays is truncated toward zero, so 2.9 days gives 2, and -0.5 days gives 0; an
            // overdue invoice yields a negative count.
            return (int)(RechnungFaelligkeit.Value - DateTime.Now).TotalDays;
        }
    }

    /// <summary>
    ///     Gezahlter Betrag
    /// </summary>
    public decimal GezahlterBetrag => Zahlungsposten.Sum(z => z.BetragIst);

    /// <summary>
    ///     Vorname des Sachbearbeiters
    /// </summary>
    public string SachbearbeiterVorname { get; set; } = string.Empty;

    /// <summary>
    ///     Nachname des Sachbearbeiters
    /// </summary>
    public string SachbearbeiterNachname { get; set; } = string.Empty;

    /// <summary>
    ///     E-Mail-Adresse des Sachbearbeiters
    /// </summary>
    public string SachbearbeiterEMail { get; set; } = string.Empty;

    /// <summary>
    ///     Telefonnummer des Sachbearbeiters
    /// </summary>
    public string SachbearbeiterTelefon { get; set; } = string.Empty;

    /// <summary>
    ///     Liste der Zahlungsposten
    /// </summary>
    public List<ZugferdZahlungViewModel> Zahlungsposten { get; set; } = new List<ZugferdZahlungViewModel>();
}
