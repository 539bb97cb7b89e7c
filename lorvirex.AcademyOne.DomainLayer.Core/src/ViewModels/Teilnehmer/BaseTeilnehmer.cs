/*
 * Carries a participant's identity (Studid, names) and current course data, and builds display
 * texts that join name, Studid and KursKey. The copying constructor fills it from a
 * CampusTeilnehmerViewModel, and because KursKey is virtual the texts use whatever key a subclass
 * returns.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
public class BaseTeilnehmer
{
    public BaseTeilnehmer()
    {
    }

    /// <summary>
    /// When CurrentKurs is null, KursKey, StatusId and StudiengangKey become empty strings rather
    /// than null; Studid and both names are copied as they are.
    /// </summary>
    public BaseTeilnehmer(CampusTeilnehmerViewModel campusTeilnehmerViewModel)
    {
        KursKey = campusTeilnehmerViewModel.CurrentKurs?.KursKey ?? "";
        StatusId = campusTeilnehmerViewModel.CurrentKurs?.StatusId ?? "";
        Studid = campusTeilnehmerViewModel.Studid;
        StudiengangKey = campusTeilnehmerViewModel.CurrentKurs?.StudiengangKey ?? "";
        Nachname = campusTeilnehmerViewModel.Nachname;
        Vorname = campusTeilnehmerViewModel.Vorname;
    }

    public int Studid { get; set; }

    public string StudiengangKey { get; init; }

    public virtual string KursKey { get; init; }

    public string Nachname { get; set; }

    public string StatusId { get; init; }

    public string Vorname { get; set; }

    /// <summary>
    /// Teilnehmermodul ID des Currents-Kurses
    /// </summary>
    public Guid? CurrentTeilnehmerModulId { get; set; }

    /// <summary>
    /// Only the initial of a first name is shown: Vorname "Jan", Nachname "Muster", Studid 42,
    /// KursKey "K1" gives "J. Muster [42] (K1)". An empty or null Vorname drops the initial and the
    /// dot.
    /// </summary>
    public string VNameNummer
    {
        get
        {
            return string.IsNullOrEmpty(Vorname) ? $"{Nachname} [{Studid}] ({KursKey})" : $"{Vorname?.Substring(0, 1) ?? ""}. {Nachname} [{Studid}] ({KursKey})";
        }
    }

    public string VornameNameNummer
    {
        get
        {
            return string.IsNullOrEmpty(Vorname) ? $"{Nachname} [{Studid}] ({KursKey})" : $"{Vorname} {Nachname} [{Studid}] ({KursKey})";
        }
    }

    public string StudidKurskey
    {
        get
        {
            return $"{Studid}-{KursKey}";
        }
    }

    public DateTime? CurrentDateVonFilter { get; set; }

    public List<Models.Core.Enums.SeminarFormen>? CurrentSeminarformen { get; set; }
}
