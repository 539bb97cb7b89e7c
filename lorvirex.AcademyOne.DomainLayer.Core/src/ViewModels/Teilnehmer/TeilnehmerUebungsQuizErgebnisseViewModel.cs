/*
 * Records when a practice quiz was taken and its optional points.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerUebungsQuizErgebnisseViewModel
    {
        public DateTime QuizDateTime { get; set; }
        public int? QuizPunkte { get; set; }
    }
}
