namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Leistungsuebersicht;

/// <summary>
///     ViewModel für Studentenseminare.
/// </summary>
public class StudentSeminarViewModel
{
    /// <summary>
    ///     Die ID des Studentenseminars.
    /// </summary>
    public int StudentSeminarId { get; set; }

    /// <summary>
    ///     Das Datum, ab welchem das Seminar stattfindet.
    /// </summary>
    public DateTime? DatumVon { get; set; }
}
