namespace lorvirex.AcademyOne.Models.Core.Protokoll;

/// <summary>
/// Protokolleintrag für ein Seminar
/// </summary>
public class SeminarProtokollItem
{
    /// <summary>
    /// Spaltenname, der geändert wurde
    /// </summary>
    public string PropertyName { get; set; }

    /// <summary>
    /// Protokoll-Id, falls Zugriff auf DB benötigt wird
    /// </summary>
    public int ProtokollID { get; set; }

    /// <summary>
    /// Id für SeminarEinheit-Instance
    /// </summary>
    public int SeminarEinheitID { get; set; }

    /// <summary>
    /// Protokoll-Kategorie
    /// </summary>
    public Enums.ProtokollArt ProtokollArt { get; set; }

    /// <summary>
    /// Datum für Aktion
    /// </summary>
    public DateTime Eintragsdatum { get; set; }

    /// <summary>
    /// Mitarbeiter, der die Änderung vorgenommen hat
    /// </summary>
    public string Sachbearbeiter { get; set; }

    /// <summary>
    /// Name des geänderten Feldes
    /// </summary>
    public string GeaendertesFeld { get; set; }

    /// <summary>
    /// Wert vorher als Text
    /// </summary>
    public string WertVorher { get; set; }

    /// <summary>
    /// Wert nachher als text
    /// </summary>
    public string WertNachher { get; set; }
}
