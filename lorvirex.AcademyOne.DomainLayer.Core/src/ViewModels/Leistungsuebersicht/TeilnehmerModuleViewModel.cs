namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Leistungsuebersicht;

/// <summary>
///     ViewModel bezüglich Informationen zu einem TeilnehmerModul.
/// </summary>
public class TeilnehmerModuleViewModel
{
    /// <summary>
    ///     Die ModulId des Moduls des Teilnehmersmoduls.
    /// </summary>
    public Guid ModulId { get; set; }

    /// <summary>
    ///     Das Startdatum.
    /// </summary>
    public DateTime? Startdatum { get; set; }

    /// <summary>
    ///     Der Name des Moduls.
    /// </summary>
    public string ModulName { get; set; }

    /// <summary>
    ///     Name, wenn der Teilnehmer englische Muttersprache.
    /// </summary>
    public string ModulNameEnglisch { get; set; }

    /// <summary>
    ///     Gibt an ob das Modul anerkannt ist.
    /// </summary>
    public bool Anerkannt { get; set; }

    /// <summary>
    ///     Der ModulTyp.
    /// </summary>
    public int? ModulTyp { get; set; }

    /// <summary>
    ///     Der ModulCode.
    /// </summary>
    public string? ModulCode { get; set; }

    /// <summary>
    ///     Credit-Points / ECTS.
    /// </summary>
    public double? CreditPoints { get; set; }

    /// <summary>
    ///     Die berechnete TeilnehmerModul-Note.
    /// </summary>
    public double? Note { get; set; }
}
