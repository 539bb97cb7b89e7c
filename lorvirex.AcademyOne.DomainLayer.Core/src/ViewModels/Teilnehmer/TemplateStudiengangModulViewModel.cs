/*
 * Describes one module from a course-of-study template as it is offered for booking: price, ECTS,
 * duration, publishing period, ranking, booking notes and several booking-state flags. All values
 * are stored, not derived. For example, MindestEctsErreicht and ModulVorraussetzungenErfuellt are
 * not computed from MindestEcts, ECTS or other fields, so the code that fills an instance has to
 * keep them consistent.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TemplateStudiengangModulViewModel
    {
        public bool BerechnungManuell { get; set; }

        public bool BuchbarAlsErgaenzungsModul { get; set; }

        public bool BuchungszeitraumBegonnen { get; set; }

        public int? ModulDauerInMonaten { get; set; }

        public double? ECTS { get; set; }

        public bool IsInBookingTimeSpan { get; set; }

        public bool? IsHochschule { get; set; }

        public string KursKey { get; set; }

        public int? MindestEcts { get; set; }

        public bool MindestEctsErreicht { get; set; }

        /// <summary>
        /// ModulId and StudiengangModulId are separate ids, both stored as Guids.
        /// </summary>
        public Guid ModulId { get; set; }

        public decimal? ModulPreis { get; set; }

        public string ModulTitel { get; set; }

        public string ModulTyp { get; set; }

        public int ModulTypId { get; set; }

        public bool ModulVorraussetzungenErfuellt { get; set; }

        public bool Praxisbericht { get; set; }

        public DateTime? PublishingDate { get; set; }

        public DateTime? PublishingDeadline { get; set; }

        /// <summary>
        /// A plain stored order value; this class does no sorting on it.
        /// </summary>
        public int Ranking { get; set; }

        public Guid StudiengangModulId { get; set; }

        public string HinweisBuchung { get; set; }

        public string Beschreibung { get; set; }

        public bool NurInternBuchbar { get; set; }

        public string BuchungsHinweis { get; set; }
    }
}
