namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Leistungsuebersicht;

/// <summary>
///     ViewModel um Leistungsübersichten darzustellen.
/// </summary>
public class LeistungsuebersichtViewModel
{
    /// <summary>
    ///     Der Bereich des Teilnehmers.
    /// </summary>
    public string Bereich { get; set; }

    /// <summary>
    ///     Der Name des Institutes des Kurses des Teilnehmers.
    /// </summary>
    public string InstitutAdresse { get; set; }

    /// <summary>
    ///     Das Fachsemester, falls anwendbar.
    /// </summary>
    public int Fachsemester { get; set; }

    /// <summary>
    /// Only a flag for the view; nothing in this class reads it.
    /// </summary>
    public bool ShowLogo { get; set; }

    /// <summary>
    ///     Der Name des Teilnehmers
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    ///     Der volle Name des Teilnehmers inkl. Titel.
    /// </summary>
    public string VollerName { get; set; }

    /// <summary>
    ///     Die Matrikelnummer des Teilnehmers.
    /// </summary>
    public string MatrNr { get; set; }

    /// <summary>
    ///     Das Geburtsdatum des Teilnehmers.
    /// </summary>
    public string GebDatum { get; set; }

    /// <summary>
    ///     Der Geburtsort des Teilnehmers.
    /// </summary>
    public string GebOrt { get; set; }

    /// <summary>
    ///     Das Studiengangskurzzeichen.
    /// </summary>
    public string Studgang { get; set; }

    /// <summary>
    ///     Den Abschluss des Studiengangs.
    /// </summary>
    public string Abschluss { get; set; }

    /// <summary>
    ///     Die Prüungsordnung.
    /// </summary>
    public string PO { get; set; }

    /// <summary>
    ///     Gibt an ob das Fachsemester angezeigt werden soll.
    /// </summary>
    public bool ShowFachSemester { get; set; }

    /// <summary>
    ///     Die Durchschnittsnote des Teilnehmers im Kurs.
    /// </summary>
    public decimal? Durchschnittsnote { get; set; }

    /// <summary>
    ///     Die Leistungen des Teilnehmers im Kurs.
    /// </summary>
    public List<LeistungItemViewModel> Leistungen { get; set; } = [];

    /// <summary>
    ///     Gibt an, ob die Durchschnittsnote angezeigt werden soll.
    /// </summary>
    public bool ShowNote => Durchschnittsnote.HasValue;

    /// <summary>
    ///     Gibt an, ob alle Prüfungen bestanden wurden.
    /// </summary>
    public bool AllePruefungenBestanden { get; set; }
}
