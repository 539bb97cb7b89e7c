namespace lorvirex.AcademyOne.Models.Core.Protokoll;

/// <summary>
/// Kapselung StudKursProtokoll
/// </summary>
public class TeilnehmerProtokollItem
{
    /// <summary>
    /// Wessen Änderungen
    /// </summary>
    public Verwaltung.StudentKur Teilnehmer { get; set; }

    /// <summary>
    /// Participant state before the change, set beside Teilnehmer for comparison.
    /// </summary>
    public Verwaltung.StudentKur OldTeilnehmer { get; set; }

    /// <summary>
    /// Datum der Änderungen
    /// </summary>
    public DateTime EintragsDatum { get; set; }

    /// <summary>
    /// Wer die Änderungen vorgenommen hat...
    /// </summary>
    public string Sachbearbeiter { get; set; }

    /// <summary>
    /// Wert vor Änderung
    /// </summary>
    public string WertVorher { get; set; }

    /// <summary>
    /// Wert nach Änderung
    /// </summary>
    public string WertNachher { get; set; }

    /// <summary>
    /// Anmerkungen / Details weiter
    /// </summary>
    public string Sonstiges { get; set; }

    /// <summary>
    /// Feldname der Änderung
    /// </summary>
    public string Feld { get; set; }

    /// <summary>
    /// ProtokollTyp
    /// </summary>
    public int ProtokollArt { get; set; }
}
