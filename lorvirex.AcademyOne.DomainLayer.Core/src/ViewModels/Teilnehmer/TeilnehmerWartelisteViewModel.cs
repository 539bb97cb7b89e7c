/*
 * A waiting list entry for a participant: course key, optional student id, expiry date,
 * reservation key and the seminar's date, form and title, on top of the fields it inherits from
 * NotificationItemViewModel.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerWartelisteViewModel : NotificationItemViewModel
    {
        public int Id { get; set; }

        public string KursKey { get; set; }

        public int? Studid { get; set; }

        public System.DateTime? AblaufDatum { get; set; }

        public System.Guid? Reservierungskey { get; set; }

        public System.DateTime? SeminarDatumVon { get; set; }
        public string SeminarForm { get; set; }
        public string SeminarTitel { get; set; }
    }
}
