/*
 * Holds one module-evaluation question with its answer as text and as a number, plus the wizard
 * step and rankings that place it in the form. Both texts start empty and AntwortAsInt starts at
 * 3.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class ModulEvaluationFrageViewModel
    {
        public string Frage { get; set; } = "";

        public string Antwort { get; set; } = "";

        public int AntwortAsInt { get; set; } = 3;

        public int FrageId { get; set; }

        public int WizardStep { get; set; }

        public string WizardStepText { get; set; }

        public int WizardStepRanking { get; set; }

        public bool Plicht { get; set; }

        public int Ranking { get; set; }

        public int ModulEvaluationFrageTypId { get; set; }
    }
}
