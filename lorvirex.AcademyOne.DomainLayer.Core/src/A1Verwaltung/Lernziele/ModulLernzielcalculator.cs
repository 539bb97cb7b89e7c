/*
 * Holds the pass/fail picture of one participant's module. It has an optional set of completion
 * criteria and boolean flags for seminar, webinar and digital-seminar attendance, learning goals,
 * coursework, payment, minimum grade and the overall module result. Every flag starts false and
 * the criteria start null. Neither constructor body assigns any member, so callers see these
 * defaults until they set the public properties themselves.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernziele
{
    public class ModulLernzielcalculator
    {
        /// <summary>
        /// Data-access dependencies and the participant's module record; being readonly, only a
        /// constructor could set them.
        /// </summary>
        private readonly VerwaltungRepository verwaltungRepository;
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        private readonly TeilnehmerModule a1TeilnehmerModul;

        public AbschlusskriterienViewModel? Abschlusskriterien { get; set; } = null;

        public bool Seminarteilnahme { get; set; } = false;
        public bool Webinarteilnahme { get; set; } = false;
        public bool DigitalesSeminarteilnahme { get; set; } = false;
        public bool AlleLernzieleBestanden { get; set; } = false;
        public bool AlleStudienleistungenBestanden { get; set; } = false;
        public bool AllesBezahlt { get; set; } = false;
        public bool ModulBestanden { get; set; } = false;
        public bool AbschlussContainerSeminarTeilnahmen { get; set; } = false;
        public bool MindestNoteErreicht { get; set; } = false;
        public bool MindestAnzahlAllerLziDsErreicht { get; set; } = false;
        //for StudentModul
        public ModulLernzielcalculator(IVerwaltungRepository repositories, TeilnehmerModule tnModul, TemplateStudiengang templateStudiengang)
        {

        }
        /// <summary>
        /// für Studiumänderungsentscheidung
        /// </summary>
        public ModulLernzielcalculator(IVerwaltungRepository repositories, StudentKur teilnehmer, string studgangKey)
        {
           
        }
    }
}
