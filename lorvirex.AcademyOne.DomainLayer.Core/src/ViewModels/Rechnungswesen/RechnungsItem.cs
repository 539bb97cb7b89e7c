using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Rechnungswesen;

/// <summary>
///     ViewModel um Rechnungen anzuzeigen.
/// </summary>
public class RechnungsItem
{
    /// <summary>
    ///     Vorname
    /// </summary>
    public string Vorname
    {
        get;
        set;
    }

    /// <summary>
    ///     Nachname
    /// </summary>
    public string Nachname
    {
        get;
        set;
    }

    /// <summary>
    ///     Strasse
    /// </summary>
    public string Strasse
    {
        get;
        set;
    }

    /// <summary>
    ///     Postleitzahl
    /// </summary>
    public string Plz
    {
        get;
        set;
    }

    /// <summary>
    ///     Ort
    /// </summary>
    public string Ort
    {
        get;
        set;
    }

    /// <summary>
    ///     Land
    /// </summary>
    public string Land
    {
        get;
        set;
    }

    /// <summary>
    ///     Firma1
    /// </summary>
    public string Firma1
    {
        get;
        set;
    }

    /// <summary>
    ///     Firma2
    /// </summary>
    public string Firma2
    {
        get;
        set;
    }

    /// <summary>
    ///     Postfach
    /// </summary>
    public string Postfach
    {
        get;
        set;
    }

    /// <summary>
    ///     E-Mail
    /// </summary>
    public string Email
    {
        get;
        set;
    }

    /// <summary>
    ///     Studiengangsbezeichnung
    /// </summary>
    public string Studgangbez
    {
        get;
        set;
    }

    /// <summary>
    ///     Bereich
    /// </summary>
    public string Bereich
    {
        get;
        set;
    }

    /// <summary>
    ///     AID
    /// </summary>
    public int? AID
    {
        get;
        set;
    }

    /// <summary>
    ///     Studiengangskey
    /// </summary>
    public string STUDGANGKEY
    {
        get;
        set;
    }

    /// <summary>
    ///     STUDID
    /// </summary>
    public int STUDID
    {
        get;
        set;
    }

    /// <summary>
    ///     Kurskey
    /// </summary>
    public string KURSKEY
    {
        get;
        set;
    }

    /// <summary>
    ///     Anrede
    /// </summary>
    public string Anrede
    {
        get;
        set;
    }

    /// <summary>
    ///     Rechnungsnummer
    /// </summary>
    public string RechnungsNr
    {
        get;
        set;
    }

    /// <summary>
    ///     LCID
    /// </summary>
    public int LCID
    {
        get;
        set;
    }

    /// <summary>
    ///     Rechnungsdatum
    /// </summary>
    public DateTime? DatVon
    {
        // DatBis below reads DatVon.Value, so DatVon must be set before DatBis is read or it
        // throws InvalidOperationException.
        get;
        // Example: DatVon 31 Jan gives DatBis 28 or 29 Feb, because AddMonths clamps to the last
        // day of the shorter month.
        set;
    }

    /// <summary>
    ///     Enddatum
    /// </summary>
    public DateTime DatBis => DatVon.Value.AddMonths(1);

    /// <summary>
    ///     Zahlungen
    /// </summary>
    public List<Zahlung> Zahlungen => Zahlungs.ToList();

    /// <summary>
    ///     Zahlungen
    /// </summary>
    public IEnumerable<Zahlung> Zahlungs
    {
        // Zahlungen enumerates this sequence again on every read, so a lazy query behind it is
        // re-run each time; a null value makes Zahlungen throw.
        get;
        // Zahlungen returns a new list each call, so adding to that list does not change this
        // sequence.
        set;
    }

    /// <summary>
    ///     Wird die Rechnung per Post verschickt
    /// </summary>
    public bool RechnungPerPost { get; set; }
}
