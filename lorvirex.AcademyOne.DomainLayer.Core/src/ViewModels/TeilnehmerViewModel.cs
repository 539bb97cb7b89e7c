/*
 * Holds one participant's enrollment data for a single course: dates, course keys, per-category
 * lists of study records and the linked course template. Three properties are computed on every
 * read rather than stored: the standard care end and two ID sets. The ID sets are drawn from the
 * seminar and module lists, so they reflect those lists at the moment of access. Changing a list
 * changes the next read without any refresh call.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TeilnehmerViewModel
    {
        public int AkuelleVersandAdresse { get; set; }
        public DateTime? BetreuungszeitEnde { get; set; }
        public bool HatIndividuellenLehrplan { get; set; }
        public bool IsExpress { get; set; }
        public DateTime KursBeginn { get; set; }
        public DateTime? KuendigungsDatum { get; set; }
        /// <summary>
        /// Adds the standard care period in months to the course start, e.g. start 15 Jan with 6
        /// months gives 15 Jul. With no period set it adds zero months and returns KursBeginn
        /// itself, so despite the nullable type it is never null.
        /// </summary>
        public DateTime? KursStandardBetreuungEnde => KursBeginn.AddMonths(StandardBetreuungsZeitrumInMonaten ?? 0);
        public string KursKey { get; set; }
        public bool Online { get; set; }
        public int PersonId { get; set; }
        /// <summary>
        /// Builds a new set on each read. A null seminar list gives an empty set, seminars without
        /// a template ID are skipped, and duplicate IDs collapse into one entry.
        /// </summary>
        public HashSet<int> SeminarTemplateIds => StudiumSeminare == null ? new HashSet<int>() : StudiumSeminare.Where(ss => ss.SeminarTemplateId.HasValue).Select(ss => ss.SeminarTemplateId!.Value).ToHashSet();
        public HashSet<int> SeminarEinheitIds { get; set; }
        public HashSet<int> ReferenzSeminarEinheitIds { get; set; }
        public int? StandardBetreuungsZeitrumInMonaten { get; set; }
        public TeilnehmerNoteViewModel? StudentNote { get; set; }
        public int Studid { get; set; }
        public string StudiengangKey { get; set; }
        public List<StudiumDokumenteViewModel> StudiumDokumente { get; set; }
        public List<StudiumLhViewModel> StudiumLh { get; set; }
        public List<StudiumLhModulViewModel> StudiumLhModule { get; set; }
        public List<StudiumLzViewModel> StudiumLz { get; set; }
        public List<StudiumLzModulViewModel> StudiumLzModule { get; set; }
        public List<StudiumSeminarViewModel> StudiumSeminare { get; set; }
        /// <summary>
        /// Also rebuilt on each read from the module list, and empty when that list is null.
        /// </summary>
        public HashSet<Guid> StudiumLhModulIds => StudiumLhModule == null ? new HashSet<Guid>() : StudiumLhModule.Select(m => m.ModulLehreinheitTemplateID).ToHashSet();
        public List<AbschlussdokumenteViewModel>? TeilnehmerAbschlussdokumente { get; set; }
        public List<TeilnehmerModulViewModel>? TeilnehmerModule { get; set; }
        public TemplateStudiengangViewModel TemplateStudiengang { get; set; }
        public int? VariantenId { get; set; }
        public DateTime? VertragBeginn { get; set; }
    }
}
