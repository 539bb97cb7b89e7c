namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Klausurgenerierung;

/// <summary>
///     ViewModel um die Klausurgenerierung zu verwalten.
/// </summary>
public class FragenKatalogViewModel
{
    /// <summary>
    ///     Die maximale Anzahl an Fragen die die Klausur haben darf.
    /// </summary>
    public int? MaximaleAnzahlFragen { get; set; }

    /// <summary>
    ///     Der maximale Anzahl an Punkten die die Klausur haben darf.
    /// </summary>
    public int? MaximaleAnzahlPunkte { get; set; }

    /// <summary>
    ///     Die maximale Anzahl an leichten Fragen die die Klausur haben darf.
    /// </summary>
    public int? LeichteFragen { get; set; }

    /// <summary>
    ///     Die maximale Anzahl an mittleren Fragen die die Klausur haben darf.
    /// </summary>
    public int? MittlereFragen { get; set; }

    /// <summary>
    ///     Die maximale Anzahl an schweren Fragen die die Klausur haben darf.
    /// </summary>
    public int? SchwereFragen { get; set; }

    /// <summary>
    ///     Die (soll) Bewertung des Fragenkatalogs.
    /// </summary>
    public int? Ranking { get; set; }

    /// <summary>
    ///     Die Anzahl bereits vorhandenen Fragen im Fragenkatalog.
    /// </summary>
    public int? AnzahlFragen { get; set; }

    /// <summary>
    ///     Die ModulPruefungKlausurFragenId des Fragenkatalogs im Fragenkatalog.
    /// </summary>
    public int ModulPruefungKlausurFragenId { get; set; }

    /// <summary>
    ///     Die ModulPruefungKlausurId des Fragenkatalogs im Fragenkatalog.
    /// </summary>
    public Guid? ModulPruefungKlausurId { get; set; }

    /// <summary>
    ///     Die Frage des Fragenkatalogs.
    /// </summary>
    public int? QuestionId { get; set; }

    /// <summary>
    ///     Das Verwendungsdatum des Fragenkatalogs..
    /// </summary>
    public DateTime? VerwendungsDatum { get; set; }

    /// <summary>
    ///     Die id der Library des Fragenkatalogs.
    /// </summary>
    public int? LibraryId { get; set; }

    /// <summary>
    ///     Die Punktebewertung des Fragenkatalogs.
    /// </summary>
    public decimal? Punkte { get; set; }

    /// <summary>
    ///     Die Gesamtanzahl der Punkte im Fragenkatalog.
    /// </summary>
    public string MaxItems => MaximaleAnzahlPunkte == null
        ? $"(Max. Fragen: {MaximaleAnzahlFragen})"
        : $"(Max. Punkte: {(int)MaximaleAnzahlPunkte})";

    /// <summary>
    ///     Gibt an, ob es sich um eine externe Klausur handelt.
    /// </summary>
    public bool IsExterneKlausur { get; set; }

    /// <summary>
    ///     Die Fragen der Klausur.
    /// </summary>
    public List<KlausurFrageViewModel> KlausurFragenItems { get; set; } = [];

    /// <summary>
    ///     Der Name der Library der der Fragenkatalog zugeordnet ist, oder der Custom-Name im Externen Prozess.
    /// </summary>
    public string LibraryName { get; set; } = string.Empty;

    /// <summary>
    ///     Die Beschreibung der Library der der Fragenkatalog zugeordnet ist.
    /// </summary>
    public string LibraryDescription { get; set; } = string.Empty;

    /// <summary>
    ///     Ein Byte[] welcher eine Grafik / ein Bild enthalten kann.
    /// </summary>
    public byte[] Bild { get; set; } = [];

    /// <summary>
    ///     Der Name des Fragenkatalogs.
    /// </summary>
    public string FragenName { get; set; } = string.Empty;

    /// <summary>
    ///     Eigener Frage-Inhalt für Frage ohne InhaltId aufgrund der Nutzung von IncludeFix = 0 bei externen Klausuren.
    /// </summary>
    public string CustomQuestionText { get; set; } = string.Empty;
}
