namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
/// <summary>
/// KursKey here overrides the base property, so the base texts show the current course's key too.
/// </summary>
public class CampusTeilnehmerViewModel : BaseTeilnehmer
{
    public bool IsStudidLogin { get; set; }

    public string SessionId { get; set; }

    public string Token { get; set; }

    public override string KursKey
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
