/*
 * Bundles the education partner, the A1SettingsCollection, the upcoming dates and the
 * notifications into one object, which is passed down the campus UI as a cascading parameter.
 */
using lorvirex.AcademyOne.Models.Core.Settings;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

public class BildungspartnerCampusCascadingParameter
{
    public BildungspartnerViewModel Bildungspartner { get; set; }
    public A1SettingsCollection A1Settings { get; set; }
    public List<CampusStartseiteInfosNextTermineViewModel>? NextTermine { get; set; }
    public List<NotificationItemViewModel>? Notifications { get; set; }

}
