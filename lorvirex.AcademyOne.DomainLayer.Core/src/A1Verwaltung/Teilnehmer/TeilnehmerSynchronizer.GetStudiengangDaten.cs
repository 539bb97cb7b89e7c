/*
 * Loads the read-only data the participant synchronizer works with: a participant's learning goals
 * with document flags, the current shipping address and online flag, template modules of a degree
 * programme, course documents, module unit templates and the programme's own settings. Each method
 * creates its own context from a factory, switches it to no-tracking and disposes it on return.
 * The methods therefore share no state and can be called in any order. Most queries project
 * straight into view models. Only GetTeilnehmerStudiumLzAsync combines rows from the documents
 * database with the administration database, and it does so in memory.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {
        /// <summary>
        /// Builds the learning-goal list for one participant (studid) in one course (kurskey).
        /// Lzdokumente comes from a different context, so its ids are loaded first and matched
        /// after the main query, because one LINQ query cannot span two contexts.
        /// </summary>
        private async Task<List<StudiumLzViewModel>> GetTeilnehmerStudiumLzAsync(int studid, string kurskey)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            using A1DokumenteContext a1DokumenteContext = a1DokumenteContextFactory.CreateDbContext();
            // Results are only read and never saved, so neither context needs to track the
            // entities it returns.
            a1DokumenteContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // Holds the ids of StudiumLZData rows that have a document for this participant and
            // course. Duplicate ids collapse into one entry, and the later lookups are constant
            // time.
            HashSet<int> studiumLzDatumIds = a1DokumenteContext.Lzdokumente
                .Where(se => se.Studid == studid && se.Kurskey == kurskey)
                .Select(l => l.StudiumLzdatumId)
                .ToHashSet();

            // The first related StudiumLZData row supplies the submission date, the receipt date
            // and the data id. StudiumLzDatumId stays null when no such row exists. Null flags
            // become false, and a missing LzDatum becomes DateTime.MinValue.
            var studiumLzViewModels = await a1VerwaltungContext.StudiumLZs
                .Where(se => se.STUDID == studid && se.Kurskey == kurskey)
                .Select(l => new StudiumLzViewModel()
                {
                    Bezeichnung = l.KRLZ.LZDetail.Bez,
                    Angemeldet = l.angemeldet ?? false,
                    Bestanden = l.Bestanden ?? false,
                    HasBewertung = l.Bewertung != null,
                    EinreichungsDatum = l.StudiumLZData.FirstOrDefault().EinreichungDatum ?? null,
                    EingangsDatum = l.StudiumLZData.FirstOrDefault().EingangDat ?? null,
                    HasStudiumLzThema = l.StudiumLZThema != null,
                    LernzielformId = l.KRLZ.LZDetail.LZ.LZForm,
                    LzDatum = l.LZDatum ?? DateTime.MinValue,
                    PrintDatum = l.PrintDate,
                    Teilnahme = l.Teilnahme ?? false,
                    KursrichtlinieLzId = l.KRLZID,
                    StudiumLzId = l.ID,
                    StudiumLzDatumId = l.StudiumLZData.Any() ? l.StudiumLZData.FirstOrDefault().ID : null,
                    TemplateLzDetailId = l.KRLZ.LZDetail.templ_LZDetailID
                }).ToListAsync();

            // Rows without a data id keep their HasLzDokument value unchanged. The other rows get
            // true only when their id is in the set; for example, with ids {5, 9} a row with id 9
            // gets true and a row with id 7 gets false.
            studiumLzViewModels.Where(s => s.StudiumLzDatumId != null)
                .ToList().ForEach(slz => slz.HasLzDokument = studiumLzDatumIds.Contains(slz.StudiumLzDatumId.Value));
            return studiumLzViewModels;
        }

        /// <summary>
        /// Returns the address id to ship to and whether shipping is online. Module entries are
        /// checked first, then plain StudiumLh entries, and finally the person's main address,
        /// which always comes with online set to false.
        /// </summary>
        private async Task<(int, bool)> GetCurrentVersandAdresseAndIsOnlineAsync(TeilnehmerViewModel teilnehmer)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // When the module list has any entries, the method returns inside this block.
            // StudiumLh is then never consulted, even if no module entry carries an address.
            if (teilnehmer.StudiumLhModule != null && teilnehmer.StudiumLhModule.Any())
            {
                // Prefers an entry with an address that was shipped in the current calendar month.
                // If several match, the first in list order wins.
                var studiumLhmodulAktuell = teilnehmer.StudiumLhModule
                    .Where(slh => slh.VersandDatum.Year == DateTime.Today.Year && slh.VersandDatum.Month == DateTime.Today.Month && slh.AdressId.HasValue)
                    .FirstOrDefault();

                // Falls back to the latest VersandDatum among entries with an address. For
                // example, with entries from January (address 12) and March (address 7) and none
                // in the current month, the March entry and address 7 are chosen.
                if (studiumLhmodulAktuell == null)
                {
                    studiumLhmodulAktuell = teilnehmer.StudiumLhModule
                        .Where(s => s.AdressId.HasValue)
                        .OrderByDescending(l => l.VersandDatum)
                        .FirstOrDefault();
                }

                if (studiumLhmodulAktuell != null)
                {
                    // SingleOrDefaultAsync returns null when no address matches the stored
                    // AdressId, and reading AID from that null throws.
                    return ((await a1VerwaltungContext.Adresses
                           .SingleOrDefaultAsync(a => a.AID == studiumLhmodulAktuell.AdressId.GetValueOrDefault(0))).AID,
                           studiumLhmodulAktuell.Online);
                }

                // No module entry has an address, so the person's main address (Haupt) is used.
                // FirstAsync throws if the person has no main address.
                return ((await a1VerwaltungContext.Adresses
                        .Where(a => a.PID == teilnehmer.PersonId && a.Haupt == true)
                        .FirstAsync()).AID, false);
            }

            // Applies the same current-month, then latest, then main-address selection to
            // StudiumLh, but only when there are no module entries.
            if (teilnehmer.StudiumLh != null && teilnehmer.StudiumLh.Any())
            {
                var studiumLhAktuell = teilnehmer.StudiumLh
                    .Where(slh => slh.VersandDatum.Year == DateTime.Today.Year && slh.VersandDatum.Month == DateTime.Today.Month && slh.AdressId.HasValue)
                    .FirstOrDefault();

                if (studiumLhAktuell == null)
                {
                    studiumLhAktuell = teilnehmer.StudiumLh
                        .Where(s => s.AdressId.HasValue)
                        .OrderByDescending(l => l.VersandDatum)
                        .FirstOrDefault();
                }

                if (studiumLhAktuell != null)
                {
                    // The online flag comes from the chosen StudiumLh entry, not from the address
                    // row.
                    return ((await a1VerwaltungContext.Adresses
                           .SingleOrDefaultAsync(a => a.AID == studiumLhAktuell.AdressId.GetValueOrDefault(0))).AID,
                           studiumLhAktuell.Online);
                }

                return ((await a1VerwaltungContext.Adresses
                        .Where(a => a.PID == teilnehmer.PersonId && a.Haupt == true)
                        .FirstAsync()).AID, false);
            }

            // Neither list has entries, so the main address is returned with online set to false.
            return ((await a1VerwaltungContext.Adresses
                    .Where(a => a.PID == teilnehmer.PersonId && a.Haupt == true)
                    .FirstAsync()).AID, false);
        }

        /// <summary>
        /// A null modulIds applies no module filter, while an empty set matches nothing. The
        /// variante and onlyStandardmodule arguments narrow the rows further, as explained in the
        /// query below.
        /// </summary>
        private async Task<List<TemplatestudiengangModuleViewModel>> GetTemplateStudiengangModuleViewModelAsync(HashSet<Guid> modulIds,
           string studiengangKey, int? variante = null, bool onlyStandardmodule = true)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            // No-tracking also applies to the Modul and VersionModul entities placed in the view
            // models, so they come back detached from this disposed context.
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // Supplementary modules (Ergaenzungsmodul) match rows without a variant or with the
            // given variante. Every other type must equal variante exactly, so with the default
            // null only rows without a variant qualify. When onlyStandardmodule is true, only
            // Standardmodul rows remain, which makes the supplementary branch irrelevant. The id
            // collections are built as sets, so repeated document or detail ids appear once.
            return await a1VerwaltungContext.TemplateStudiengangModules
                .Where(ts => ts.STUDGANGKEY == studiengangKey)
                .Where(s => modulIds == null || modulIds.Contains(s.ModulID))
                .Where(ts => ts.ModulTypId == (int)ModulTyp.Ergaenzungsmodul ? !ts.StudiengangVariante.HasValue || ts.StudiengangVariante == variante : ts.StudiengangVariante == variante)
                .Where(ts => ts.ModulTypId.HasValue && (onlyStandardmodule ? ts.ModulTypId.Value == (int)ModulTyp.Standardmodul : true))
                .Select(ts => new TemplatestudiengangModuleViewModel()
                {
                    TemplateStudiengangModulId = ts.StudiengangModul,
                    ErsatzModul = ts.ErsatzModul,
                    Gesperrt = ts.Gesperrt ?? false,
                    BerechnungManuell = ts.BerechnungManuell ?? false,
                    Modul = ts.Modul,
                    ModulId = ts.ModulID,
                    ModulDokIds = ts.Modul.ModulLehreinheitens
                        .SelectMany(md => md.ModulLehreinheitTemplate.ModulDokumentes)
                        .Select(d => d.IDDokument)
                        .ToHashSet(),
                    ModulLzDetailIds = ts.Modul.ModulLZs
                        .SelectMany(m => m.ModulLZDetails)
                        .Select(m => m.IDModulLZDetail)
                        .ToHashSet(),
                    ModulTypId = ts.ModulTypId ?? 0,
                    ModulSeminarTemplateIds = ts.Modul.ModulSeminares.Select(ms => ms.TemplateSeminarID).ToHashSet(),
                    ModulVersionenStammModul = ts.Modul.ModulVersionStammModuls.Select(s => s.VersionModulId).ToHashSet(),
                    Praxisbericht = ts.Praxisbericht ?? false,
                    Ranking = ts.Ranking,
                    SeminareBuchbar = ts.SeminareBuchbar ?? false,
                    SeminareDurchbuchen = ts.SeminareDurchbuchen ?? false,
                    VarianteId = ts.StudiengangVariante,
                    VersionModulId = ts.VersionModulId,
                    VersionModul = ts.VersionModul,
                    GueltigkeitMonate = ts.MonateGueltigkeit
                }).ToListAsync();
        }

        /// <summary>
        /// Lists every document attached to the course key, with a null Lernblitz flag read as
        /// false.
        /// </summary>
        private async Task<List<KursdokumenteViewModel>> GetKursDokumenteAsync(string kursKey)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            return await a1VerwaltungContext.KursDokumentes
                .Where(k => k.KURSKEY == kursKey)
                .Select(k => new KursdokumenteViewModel()
                {
                    Bis = k.DatumBis,
                    Datei = k.Datei,
                    DokumentenTyp = k.DokumentenTyp,
                    KursDokumentId = k.KursDokId,
                    LehreinheitId = k.LehreinheitID,
                    Lernblitz = k.Lernblitz ?? false,
                    LernblitzKey = k.LernblitzKey,
                    Titel = k.Titel,
                    VarianteId = k.StudiengangVariante,
                    Von = k.DatumVon
                }).ToListAsync();
        }

        private async Task<List<ModulLehreinheitenTemplateViewModel>> GetModulLehreinheitenTemplatesAsync(HashSet<Guid> mlet)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // Keeps only current (Aktuell) templates whose id is in mlet. An id without a current
            // template simply yields no entry, and an empty set yields an empty list.
            return await a1VerwaltungContext.ModulLehreinheitTemplates
                .Where(k => k.Aktuell == true && mlet.Contains(k.IDModulLehreinheit))
                .Select(ml => new ModulLehreinheitenTemplateViewModel()
                {
                    ModulLehreinheitenTemplateId = ml.IDModulLehreinheit,
                    ModulDokumente = ml.ModulDokumentes
                        .Select(md => new ModulDokumenteViewModel()
                        {
                            Dateiname = md.Datei,
                            Dauer = md.Dauer,
                            DokumentenTyp = md.DokumentenTyp,
                            Lernblitz = md.Lernblitz ?? false,
                            LernblitzKey = md.LernblitzKey,
                            ModulDokumentId = md.IDDokument,
                            ModulLehreinheitTemplateId = md.ModulLehreinheitTemplateID,
                            MonatVon = md.MonatVon,
                            Titel = md.Titel
                        }).ToList()
                }).ToListAsync();
        }

        /// <summary>
        /// SingleAsync throws when the key matches no template or more than one. Null settings are
        /// read as false.
        /// </summary>
        private async Task<StudiengangViewModel> GetStudiengangAsync(string studiengangKey)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            return await a1VerwaltungContext.TemplateStudiengangs
                .Where(s => s.STUDGANGKEY == studiengangKey)
                .Select(s => new StudiengangViewModel()
                {
                    StudiengangKey = s.STUDGANGKEY,
                    ExternBuchbareVeranstaltungen = s.ExterneBuchbareVeranstaltungen ?? false,
                    VariablerBeginn = s.VariablerBeginn ?? false
                }).SingleAsync();
        }
    }
}
