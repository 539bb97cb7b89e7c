/*
 * One seminar entry of a course guideline: its id, optional seminar unit, seminar template and
 * module template ids, a current flag and the SeminarDurchbuchen flag.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class KursrichtlinieSeminarViewModel
    {
        public bool Aktuell { get; set; }
        public int? SeminarEinheitId { get; set; }
        public int? SeminarTemplateId { get; set; }
        public bool SeminarDurchbuchen { get; set; }
        public Guid? TemplateStudiengModulId { get; set; }
        public int KursrichtlinieSeminarId { get; set; }
    }
}
