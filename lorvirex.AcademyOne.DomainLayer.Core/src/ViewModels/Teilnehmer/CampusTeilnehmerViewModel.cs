namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
/// <summary>
/// KursKey here hides the base init property, so the value seen depends on the static type of the
/// reference.
/// </summary>
public class CampusTeilnehmerViewModel : BaseTeilnehmer
{
    public bool IsStudidLogin { get; set; }

    public string SessionId { get; set; }

    public string Token { get; set; }

    public string KursKey
    {
        get
        {
            // Always read from CurrentKurs, so it follows course switches; an empty string when no
            // course is selected.
            return CurrentKurs?.KursKey ?? "";
        }
    }

    public KursBaseViewModel? CurrentKurs { get; set; }

    public List<KursBaseViewModel> Kurse { get; set; } = new List<KursBaseViewModel>();

    public bool HasOffeneAkten { get; set; }

    public bool IsAnmeldecenterOnly
    {
        get
        {
            // True only for a participant with no courses but with open files.
            return !Kurse.Any() && HasOffeneAkten;
        }
    }
}
