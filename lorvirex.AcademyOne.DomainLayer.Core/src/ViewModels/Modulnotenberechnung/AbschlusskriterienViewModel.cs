namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;

/// <summary>
///     ViewModel um Abschlusskriterien für eine Modulnotenberechnung darzustellen.
/// </summary>
public class AbschlusskriterienViewModel
{
    /// <summary>
    ///     Die Mindestnote, welche der Kursteilnehmer erreichen muss, um das Modul zu bestehen.
    /// </summary>
    public float MindestNote { get; private set; }

    /// <summary>
    ///     Gibt an, ob alle Leistungen des Moduls bestanden werden müssen, um das Modul zu bestehen.
    /// </summary>
    public bool AlleLeistungenBestanden { get; set; } = true;

    /// <summary>
    ///     Die Modul-ID des Moduls.
    /// </summary>
    public Guid ModulId { get; private set; }

    /// <summary>
    ///     Gibt an, wie hoch die Mindestteilnahmequote an den Abschluss-Container-Seminaren sein muss.
    /// </summary>
    public float MindestSeminarTeilnahmeProzent { get; set; }

    /// <summary>
    ///     Gibt an, wie hoch die Mindestteilnahmequote an den Abschluss-Container-Webinaren sein muss.
    /// </summary>
    public float MindestWebinarTeilnahmeProzent { get; set; }

    /// <summary>
    ///     Gibt an, wie hoch die Mindestteilnahmequote an den Abschluss-Digital-Seminaren sein muss.
    /// </summary>
    public float MindestDigialSeminarTeilnahmeProzent { get; set; }

    /// <summary>
    ///     Die Id's aller Abschluss-Container-Seminar-Templates, die es gibt.
    /// </summary>
    public List<int> AbschlussContainerSeminarTeilnahmeTemplateId { get; set; } = [];
}
