using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Leistungsuebersicht;

/// <summary>
///     VIewModel für StudiumLzModul's.
/// </summary>
public class StudiumLzModulViewModel
{
    /// <summary>
    ///     Die Bezeichnung des StudiumLzModul's.
    /// </summary>
    public string Bezeichnung { get; set; }

    /// <summary>
    ///     Die Bezeichnung, wenn es einen Kursteilnehmer mit engl. Muttersprache ist.
    /// </summary>
    public string BezeichnungEnglisch { get; set; }

    /// <summary>
    ///     Gibt an ob das StudiumLzModul eine Endnote betrifft.
    /// </summary>
    public bool Endnote { get; set; }

    /// <summary>
    ///     Die Lernzielform.
    /// </summary>
    public int LernzielformId { get; set; }

    /// <summary>
    ///     Die ModulLzId des StudiumLzModul's.
    /// </summary>
    public int IDModulLZ { get; set; }

    /// <summary>
    ///     Die ModulId des Moduls des Teilnehmermoduls.
    /// </summary>
    public Guid ModulId { get; set; }

    /// <summary>
    ///     Eventuelle StudentSeminarId's des StudiumLzModul's.
    /// </summary>
    public int? StudentSeminarId { get; set; }

    /// <summary>
    ///     Die Bewertung / Note des Kursteilnehmers im StudiumLzModul.
    /// </summary>
    public int? Bewertung { get; set; }

    /// <summary>
    ///     Das Lerndatum des StudiumLzModul's.
    /// </summary>
    public DateTime? LZDatum { get; set; }

    /// <summary>
    ///     Das Einreichdatum des StudiumLzModul's.
    /// </summary>
    public DateTime? EinreichungDatum { get; set; }

    /// <summary>
    ///     Das Korrekturdatum des StudiumLzModul's.
    /// </summary>
    public DateTime? KorrekturDatum { get; set; }

    /// <summary>
    ///     Gibt an ob der Kursteilnehmer das StudiumLzModul bestanden hat.
    /// </summary>
    public bool Bestanden { get; set; }

    /// <summary>
    ///     Die Bemerkung / Nachricht des StudiumLzModul's.
    /// </summary>
    public string Bemerkung { get; set; }

    /// <summary>
    ///     Der Versuch des Kursteilnehmers beim StudiumLzModul's.
    /// </summary>
    public int Versuch { get; set; }

    /// <summary>
    ///     Die StudiumLzModuleVersuche
    /// </summary>
    public List<StudiumLZModuleVersuche> StudiumLZModuleVersuche { get; set; }
}
