using lorvirex.AcademyOne.DomainLayer.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

public class KursBaseViewModel
{
    public DateTime? Beginn { get; set; }

    public string? Bereich { get; set; }

    public int? BereichId { get; set; }

    public DateTime? BetreungszeitraumStart { get; set; }

    public DateTime? BetreungszeitraumEnde { get; set; }

    public bool CommunityFunktionen { get; set; }

    public bool IsHochschule { get; set; }

    public bool IsVertragspartner { get; set; }

    public string KursKey { get; set; }

    public string Studiengang { get; set; }

    public string StudiengangKey { get; set; }

    public string StudiengangMitKursKey
    {
        get { return Studiengang + " [" + KursKey + "]"; }
    }

    public bool UseHochschulstatistik { get; set; }

    public bool UseBetreuungszeitraum { get; set; }

    public bool UsePruefungsAnmeldung { get; set; }

    public bool ModulareDarstellung { get; set; }

    public bool IsAlumni { get; set; }

    public bool IsInUrlaubssemester { get; set; }

    public string StatusId { get; set; }

    /// <summary>
    /// Both bounds are inclusive; with either bound missing the date never counts as inside.
    /// </summary>
    public bool DateInBetreuungszeitraum(DateTime datum)
    {
        if (BetreungszeitraumStart != null && BetreungszeitraumEnde != null)
        {
            // Comparison includes the time of day, so a date-only end excludes later times on the
            // end day.
            return datum >= BetreungszeitraumStart && datum <= BetreungszeitraumEnde;
        }

        return false;
    }

    /// <summary>
    /// Wird der TN als Absolvent betrachtet. Implementierung an zwei Stellen erforderlich.
    /// </summary>
    /// <remarks>
    /// Warnung: Wenn hier etwas anderes implementiert wird, muss auch BaseViewModel.IsAlumni angepasst werden!
    /// </remarks>
    public bool HasAbsolventenStatus
    {
        get
        {
            // Only status "m" or "o" counts as a graduate; keep in line with
            // BaseViewModel.IsAlumni as the summary warns.
            return StatusId == "m" || StatusId == "o";
        }
    }

    /// <summary>
    /// Ob der Kurs Leistungen hat und daher StudiumLZ muss abgefragt werden.
    /// Default bei dem Wert ist true, so dass beim Laden der Campus-Daten immer StudiumLZ bzw. Teilnehmerleistungen abgefragt werden,
    /// ausser wenn bei manchen Stellen dies auf false gesetzt wird, wenn sich herausstellt, dass es keine Leistungen gibt.
    /// </summary>
    public bool HasLeistungen { get; set; } = true;

    public int? TexteVarianteId { get; set; }

    public bool? UseCampusWithAI { get; set; }

    public string SearchIndexAI { get; set; }

    public CampusRolle Rolle { get; set; }
}
