/*
 * Carries the data for a module's detail page on top of the base list entry. The collection
 * properties start as empty lists and can be replaced when the model is filled. The derived sets
 * and lists are rebuilt from them on every read, so later changes to a source list show up at
 * once. The Count properties are stored separately and are never computed from those lists.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    /// <summary>
    /// Full module detail page data: documents, lecturers, events and the lists derived from them.
    /// </summary>
    public class TeilnehmerModulDetailsViewModel : TeilnehmerModulBaseViewModel
    {
        public bool BerechnungManuell { get; set; }
        public string? Beschreibung { get; set; }
        public bool HatAusbildungsnachweis { get; set; }
        public bool HasZertifikat { get; set; }
        public bool HasDiplom { get; set; }
        public bool HasLizenz { get; set; }
        /// <summary>
        /// True if there are either booked or bookable events.
        /// </summary>
        public bool HasVeranstaltungen => ModulVeranstaltungen.Any() || ModulVeranstaltungenBuchbar.Any();
        public bool HasZeugnis { get; set; }
        public bool HasModulAbschlusspruefung { get; set; }
        public bool IsInBuchungszeitraum { get; set; }
        public int? ModulAbschlusspruefungSeminarId { get; set; }
        public string KursKey { get; set; }
        /// <summary>
        /// These sets have no initializer, so they stay null until assigned.
        /// </summary>
        public HashSet<int> KursDokIds { get; set; }
        public HashSet<int> ModulDokIds { get; set; }
        /// <summary>
        /// These counts are independent of the matching lists, so a count can differ from the
        /// number of items actually loaded, and null means not set rather than zero.
        /// </summary>
        public int? CountLehreinheiten { get; set; }
        public int? CountLeistungen { get; set; }
        public int? CountModulDozenten { get; set; } 
        public int? CountModulVeranstaltungen { get; set; }
        public int? CountModulveranstaltungenBuchbar { get; set; }
        public int? CountDozentenDokumente { get; set; }

        /// <summary>
        /// A new set is built on each read, so two units sharing a template id yield a single
        /// entry.
        /// </summary>
        public HashSet<Guid> ModulLehreinheitTemplateIds
        {
            get
            {
                // An empty set is returned rather than null when the list is null.
                return ModulLehreinheiten?.Select(m => m.ModulLehreinheitTemplateId).ToHashSet() ?? new HashSet<Guid>();
            }
        }

        public HashSet<int> ModulLernzielDetailIds
        {
            get
            {
                // Same null handling as the template ids, e.g. detail learning goals with ids 5, 5
                // and 8 give the set {5, 8}.
                return ModulDetailLernziele == null ? new HashSet<int>() : ModulDetailLernziele.Select(m => m.ModulLzDetailId).ToHashSet();
            }
        }

        /// <summary>
        /// Unlike the two id sets above, this one is stored, not derived.
        /// </summary>
        public HashSet<int> ModulSeminarTemplateIds { get; set; }
        public string Nachname { get; set; }
        public DateTime? PrintDiplom { get; set; }
        public Guid? StammModulId { get; set; }
        public int Studid { get; set; }
        /// <summary>
        /// Concatenation treats a null part as empty, so a missing first name gives the surname
        /// with a leading space.
        /// </summary>
        public string Teilnehmer => Vorname + " " + Nachname;
        public string Vorname { get; set; }
        /// <summary>
        /// Only teaching units with form id "l" are included.
        /// </summary>
        public List<StudiumLhModulViewModel> Lehreinheiten => StudiumLehreinheiten?.Where(md => md.LehrformId == "l").ToList() ?? [];
        /// <summary>
        /// Initialising to empty lets HasVeranstaltungen and the filtered lists work before
        /// anything is assigned; the null fallbacks in the filters only matter if a list is later
        /// set to null.
        /// </summary>
        public List<ModulAbschlussdokumente> ModulAbschlussdokumente { get; set; } = [];
        public List<ModulLzDetailViewModel> ModulDetailLernziele { get; set; } = [];
        public List<ModulLehreineheitenViewModel> ModulLehreinheiten { get; set; } = [];
        public List<StudiumLhModulViewModel> StudiumLehreinheiten { get; set; } = [];
        public List<TeilnehmerLeistung> StudiumLeistungen { get; set; } = [];
        public List<ModulDokumenteViewModel> ModulDokumente { get; set; } = [];
        public List<DozentenViewModel> ModulDozenten { get; set; } = [];
        public List<TeilnehmerEvent> ModulVeranstaltungen { get; set; } = [];
        public List<SeminarViewModel> ModulVeranstaltungenBuchbar { get; set; } = [];
        public List<ModulDozentDokumenteViewModel> DozentenDokumente { get; set; } = [];

        /// <summary>
        /// The document lists below filter ModulDokumente by type on each read; only
        /// OnlineVorlesungen is sorted, by title.
        /// </summary>
        public List<ModulDokumenteViewModel> Podcasts => ModulDokumente?.Where(md => md.DokumentenTyp == (int)DokTyp.Podcast).ToList() ?? [];
        /// <summary>
        /// Stored separately, like the other document counts below, so it is not the length of
        /// Podcasts.
        /// </summary>
        public int? CountPodcasts { get; set; }
        /// <summary>
        /// OrderBy is a stable sort, so online lectures with equal titles keep their order from
        /// ModulDokumente.
        /// </summary>
        public List<ModulDokumenteViewModel> OnlineVorlesungen => ModulDokumente?.Where(md => md.DokumentenTyp == (int)DokTyp.OnlineVorlesung).OrderBy(ov => ov.Titel).ToList() ?? [];
        public int? CountOnlineVorlesungen { get; set; }
        public List<ModulDokumenteViewModel> Arbeitsunterlagen => ModulDokumente?.Where(md => md.DokumentenTyp == (int)DokTyp.Arbeitsunterlage).ToList() ?? [];
        public int? CountArbeitsunterlagen { get; set; }
        public List<ModulDokumenteViewModel> WebbasedTraining => ModulDokumente?.Where(md => md.DokumentenTyp == (int)DokTyp.WebBasedTraining).ToList() ?? [];
        public int? CountWebbbasedTrainings { get; set; }
        public List<ModulDokumenteViewModel> Webcast => ModulDokumente?.Where(md => md.DokumentenTyp == (int)DokTyp.WebCast).ToList() ?? [];
        public int? CountWebbcasts { get; set; }
        public List<ModulDokumenteViewModel> Wissenchecks => ModulDokumente?.Where(md => md.DokumentenTyp == (int)DokTyp.Wissenscheck).ToList() ?? [];
        public int? CountWissenchecks { get; set; }
    }
}
