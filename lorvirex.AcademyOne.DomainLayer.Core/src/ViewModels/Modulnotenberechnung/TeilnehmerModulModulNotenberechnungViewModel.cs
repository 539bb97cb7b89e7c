using lorvirex.AcademyOne.Models.Core.Enums;
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;

/// <summary>
///     ViewModel für BerechnenModulEntgueltigeNote
/// </summary>
public class TeilnehmerModulModulNotenberechnungViewModel
{
    /// <summary>
    ///     Die ModulId pf des Moduls
    /// </summary>
    [Required(ErrorMessage = "Die ModulId ist erforderlich.")]
    public Guid ModulId { get; set; }

    /// <summary>
    ///     Der Modulname.
    /// </summary>
    [Required(ErrorMessage = "Der Modulname ist erforderlich.")]
    public string Modulname { get; set; }

    /// <summary>
    ///     Die Modulpunkte / ECTS des Moduls.
    /// </summary>
    [Required(ErrorMessage = "Die Modulpunkte (ECTS) sind erforderlich.")]
    public int ModulCreditPoints { get; set; }

    /// <summary>
    ///     Die Lernziele des Moduls.
    /// </summary>
    public List<ModulLzModulnotenberechnungViewModel> ModulLernziele { get; set; }

    /// <summary>
    ///     Der Notenschlüssel.
    /// </summary>
    public Notenschluessel Notenschluessel { get; set; }

    /// <summary>
    ///     Die individuellen Leistungen des Teilnehmers im Modul.
    /// </summary>
    public List<StudiumLzModulnotenberechnungViewModel> StudiumLzModule { get; set; }

    /// <summary>
    ///     Die erreichten ECTS des Teilnehmers im Modul oder null, falls nicht bewertbar.
    /// </summary>
    public double? ECTS { get; set; }

    /// <summary>
    ///     Die TeilnehmerModulId des Teilnehmersmoduls.
    /// </summary>
    [Required(ErrorMessage = "Die TeilnehmermodulId ist erforderlich.")]
    public Guid TeilnehmerModulId { get; set; }

    /// <summary>
    ///     Der Kurskey im dem sich der Teilnehmer befindet.
    /// </summary>
    [Required(ErrorMessage = "Der KursKey ist erforderlich.")]
    public string KursKey { get; set; }

    /// <summary>
    ///     Die erreichte Note des Teilnehmersmoduls oder null falls nicht Bewertbar.
    /// </summary>
    public double? Note { get; set; }

    /// <summary>
    ///     Die Studid des Kursteilnehmers.
    /// </summary>
    [Required(ErrorMessage = "Die Studid ist erforderlich.")]
    public int Studid { get; set; }

    /// <summary>
    ///     Gibt an ob das Modul einen Praxisbericht hat
    /// </summary>
    public bool HatPraxisbericht { get; set; }

    /// <summary>
    ///     Gibt an ob der Teilnehmer den Praxisbericht für das Modul bestanden hat.
    /// </summary>
    public bool PraxisberichtBestanden { get; set; }

    /// <summary>
    ///     Gibt an ob der Prozess erfolgreich ausgeführt werden konnte und die Note berechnet werden kann
    /// </summary>
    public bool Success { get; set; }

    /// <summary>
    ///     Gibt in Textform die Nachricht zum Erfolg des Modulnoten-Prozess wieder. Falls die Note berechenbar ist, so enthält
    ///     diese Message genau die Note, falls nicht wird die Fehlermeldung zurückgegeben.
    /// </summary>
    public string SuccessMessage { get; set; }

    /// <summary>
    ///     Gibt die Exception des nicht Gelingen des Prozesses wieder.
    /// </summary>
    public Exception? Exception { get; set; }

    /// <summary>
    ///     Gibt an, ob die Seminarteilnahme bestanden wurde.
    /// </summary>
    public bool Seminarteilnahme { get; set; }

    /// <summary>
    ///     Gibt an, ob die Webinarteilnahme bestanden wurde.
    /// </summary>
    public bool Webinarteilnahme { get; set; }

    /// <summary>
    ///     Gibt an, ob die Teilnahme an digitalen Seminaren bestanden wurde.
    /// </summary>
    public bool DigitalesSeminarteilnahme { get; set; }

    /// <summary>
    ///     Gibt an, ob alle Lernziele bestanden wurden.
    /// </summary>
    public bool AlleLernzieleBestanden { get; set; }

    /// <summary>
    ///     Gibt an, ob alle Studienleistungen bestanden wurden.
    /// </summary>
    public bool AlleStudienleistungenBestanden { get; set; }

    /// <summary>
    ///     Gibt an ob der/die Studienteilnehmer/in alle für das Modul anfallenden Kosten bezahlt hat.
    /// </summary>
    public bool AllesBezahlt { get; set; }

    /// <summary>
    ///     Gibt an, ob das Modul bestanden wurde.
    /// </summary>
    public bool ModulBestanden { get; set; }

    /// <summary>
    ///     Die Note des Teilnehmers am Modul mit einer Nachkommastelle gerundet als String Darstellung.
    /// </summary>
    public string NoteStringRounded
    {
        // Returns an empty string when no grade exists, so callers can print the result without a
        // null check.
        get
        {
            if (!Note.HasValue)
            {
                return string.Empty;
            }

            // The cast to decimal gives exact decimal rounding to one place, which uses banker's
            // rounding by default: 2.25 becomes 2.2 and 2.35 becomes 2.4.
            return Math.Round((decimal)Note!.Value, 1).ToString();
        }
    }

    /// <summary>
    ///     Gibt an, ob die Teilnahme an den Abschluss-Container-Seminaren bestanden wurde.
    /// </summary>
    public bool AbschlussContainerSeminarTeilnahmen { get; set; }
}
