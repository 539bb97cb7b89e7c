
/*
 * Extends a push item with one participant's push setting id, activation date, on/off state and
 * label.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

public class TeilnehmerPushItem : PushItemViewModel
{
    public int? PushSettingId { get; set; }
    public DateTime? ActiveDate { get; set; }
    public bool TeilnehmerSettingActive { get; set; }
    public int Studid { get; set; }
    public string? Bezeichnung { get; set; }
}
