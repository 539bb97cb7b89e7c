/*
 * Bundles the values for one start-page view: module counts that may be unknown, a list of
 * upcoming dates, two notice flags, the unread-message count and a contact person's picture.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class CampusStartseiteInfosViewModel
    {
        public int? AnzahlModule { get; set; }

        public int? AnzahlBuchbareModule { get; set; }

        public List<CampusStartseiteInfosNextTermineViewModel> NextTermine { get; set; }

        public bool ShowHinweisBetreuungszeitraum { get; set; }

        public bool ShowHinweisFinanzamt { get; set; }

        public int AnzahlNeueNachrichten { get; set; }

        public string AnsprechpartnerBild { get; set; }
    }
}
