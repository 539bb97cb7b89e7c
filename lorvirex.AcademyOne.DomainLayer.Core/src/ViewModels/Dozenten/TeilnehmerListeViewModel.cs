/*
 * Holds one participant row of a lecturer's grade list. It derives the shown grade and whether the
 * row is editable from the rated attempts in StudiumLZModuleVersuche. AngetreteneVersuche counts
 * the rated attempts plus one. LetzteBewertung takes the grade of the highest attempt number.
 * Bewertung and IsEditable both depend on a limit of three attempts and on whether the participant
 * passed.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

public class TeilnehmerListeViewModel
{
    public string? Bemerkung { get; set; }
    public bool? Bestanden { get; set; }
    public int? BewertungValue { get; set; }
    public string? Pruefung { get; set; }
    public bool Endnote { get; set; }
    public bool IsDirty { get; set; }
    public bool HasStudiumLZModule { get; set; }
    public int Id { get; set; }
    public string? Nachname { get; set; }
    public Notenschluessel Notenschluessel { get; set; }
    public int Nummer { get; set; }
    public bool? NichtBestanden { get; set; }
    public bool? NichtErschienen { get; set; }
    public int Studid { get; set; }
    public Guid TeilnehmerModulId { get; set; }
    public int? Versuche { get; set; }
    public string? Vorname { get; set; }

    public string VName
    {
        get
        {
            if (string.IsNullOrWhiteSpace(Vorname))
            {
                return Nachname;
            }

            return Vorname.Substring(0, 1) + ". " + Nachname;
        }
    }

    public string VornameN
    {
        get
        {
            if (string.IsNullOrWhiteSpace(Nachname))
            {
                return Vorname;
            }

            return Vorname + " " + Nachname.Substring(0, 1) + ".";
        }
    }

    /// <summary>
    /// Versuche only switches between null and a value; its number is not used. For example, two
    /// rated attempts give 3.
    /// </summary>
    public int? AngetreteneVersuche
        => Versuche == null 
              ? null
              : StudiumLZModuleVersuche.Count(v => v.Bewertung != null) + 1;

    public int? LetzteBewertung
        => StudiumLZModuleVersuche.Any(v => v.Bewertung != null)
              ? (int)StudiumLZModuleVersuche
                 .Where(v => v.Bewertung != null)
                 .OrderBy(v => v.Versuch)
                 .Last()!
                 .Bewertung!.Value
              : BewertungValue;

    /// <summary>
    /// A null Bestanden counts as not passed. If the participant has not passed and has one rated
    /// attempt, AngetreteneVersuche is 2, so the result is null. With two rated attempts it is 3,
    /// and the last grade shows.
    /// </summary>
    public int? Bewertung => !Bestanden.GetValueOrDefault()
                          && AngetreteneVersuche.GetValueOrDefault() < 3
                                 ? null
                                 : LetzteBewertung;

    public DateTime? PruefungsDatum { get; set; }

    private bool? isEditable;

    public bool IsEditable
    {
        get
        {
            // Computed on first read and then cached, so later changes to Bestanden, Versuche or
            // the attempt list do not alter it.
            isEditable ??= HasStudiumLZModule && !Bestanden.GetValueOrDefault() && AngetreteneVersuche.GetValueOrDefault() < 3;

            return isEditable.Value;
        }
    }

    public bool Teilgenommen { get; set; } = true;

    /// <summary>
    /// Starts as an empty list, so the LINQ calls above work when no attempts are loaded.
    /// </summary>
    public List<TeilnehmerVersuch> StudiumLZModuleVersuche { get; set; } = [];
}
