/*
 * Bundles the participant, the settings, upcoming appointments and notifications into one object.
 * The two lists are not initialized and stay null until assigned.
 */
using lorvirex.AcademyOne.Models.Core.Settings;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

public class TeilnehmerCampusCascadingParameter
{
    public CampusTeilnehmerViewModel? CampusTeilnehmer { get; set; }

    public A1SettingsCollection? A1Settings { get; set; }

    public List<CampusStartseiteInfosNextTermineViewModel> NextTermine { get; set; }

    public List<NotificationItemViewModel> Notifications { get; set; }
}
