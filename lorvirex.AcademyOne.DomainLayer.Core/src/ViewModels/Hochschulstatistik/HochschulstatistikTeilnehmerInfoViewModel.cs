/*
 * Flat snapshot of a participant's data for statistics. It holds personal details, contract dates,
 * nationalities, main address, leave semester status, programme details and final results.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikTeilnehmerInfoViewModel
{
    public string? Anrede { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public string? StatusId { get; set; }
    public DateTime? Geburtsdatum { get; set; }
    public DateTime? VertragBeginn { get; set; }
    public DateTime? VertragEnde { get; set; }
    public DateTime? KuendigungDatum { get; set; }
    public string? StaatsangehoerigkeitErste { get; set; }
    public string? StaatsangehoerigkeitZweite { get; set; }
    public string? HauptAdresseOrt { get; set; }
    public string? HauptAdresseLand { get; set; }
    public string? HoererStatus { get; set; }
    /// <summary>
    /// Non-nullable, so a count that was never set reads as 0 rather than as unknown.
    /// </summary>
    public int AnzahlBisherigeUrlaubssemester { get; set; }
    public int? GrundExmatrikulation { get; set; }
    public string? AnmerkungAktuellesUrlaubssemester { get; set; }
    public bool IsImUrlaubssemester { get; set; }

    public int? AbschlusstypId { get; set; }
    public string? VariantenBeschreibung { get; set; }
    public int? Lehrgangsform { get; set; }
    public int? StudiengangDauerMonate { get; set; }

    public string? Studienfachmerkmalskombination { get; set; }

    public DateTime? DatumZeugnis { get; set; }
    public double? ModulDurchschnittNote { get; set; }
    /// <summary>
    /// Grade average and credit points are doubles, so both stay null when no value was supplied.
    /// </summary>
    public double? TeilnehmerCreditPoints { get; set; }
}
