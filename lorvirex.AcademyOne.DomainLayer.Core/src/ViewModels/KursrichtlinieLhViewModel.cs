/*
 * One teaching-unit entry of a course guideline, with a current flag, two optional template ids
 * and the RegVersandDatum date.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class KursrichtlinieLhViewModel
    {
        public bool Aktuell { get; set; }
        public int? TemplateLhId { get; set; }
        public Guid? ModulLehreinheitTemplateId { get; set; }
        public int KursrichtlinieLhId { get; set; }
        public DateTime RegVersandDatum { get; set; }
    }
}
