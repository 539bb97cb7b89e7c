/*
 * Three flags that switch individual notices on, plus the participant's waiting-list entries.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class NotificationViewModel
    {
        public bool ShowHochschulstatistik { get; set; }
        public bool ShowBerufserfahrung { get; set; }
        public bool ShowSondermeldung { get; set; }

        public List<Teilnehmer.TeilnehmerWartelisteViewModel> TeilnehmerWartelisteViewModels { get; set; }
    }
}
