/*
 * Builds the list of learning-goal results for one participant in one course, starting with every
 * curriculum learning goal that applies to everyone or to that participant. The participant's
 * course enrollment supplies the replacement course key and the training start, which feed the
 * optional deadline calculation. When a participant module id is given, the list is narrowed to
 * that module's learning goals, and optionally to a single goal detail. With checkDokument, each
 * remaining entry then gets its status from the course document records.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using static lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer.TeilnehmerService;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerLernziele
    {
        public async Task<List<TeilnehmerLeistung>> TeilnehmerLeistungenIncomplete(int studid, string kursKey, Guid? teilnehmerModulId = null, int? modulLzDetailId = null, bool checkDokument = false, bool calculateFristen = false)
        {
            // One context is created per call and serves every query here, including the per-entry
            // document lookups inside the loop.
            var dbc = new A1VerwaltungContext();
            var allLeistungen = new List<TeilnehmerLeistung>();

            // Without an enrollment for this course and participant the method returns null, not
            // an empty list, so callers must handle null.
            var besetzung = await dbc.Besetzung.FirstOrDefaultAsync(i => i.KuKey == kursKey && i.StudId == studid);
            if (besetzung == null)
                return null;

            var ersatzkey = besetzung.KuKeyErsatz;
            var ausbildungsbeginn = besetzung.Ausbildungsbeginn;
            var kursKeyEU = besetzung.KuKeyEU;

            // When an EU course key is set, the training start comes from that course's event
            // start date instead of the enrollment, and the guards raise if no such date exists.
            if (kursKeyEU != null)
            {
                ausbildungsbeginn = await dbc.Veranstaltung.Where(i => i.KuKey == kursKeyEU).Select(i => i.DatumVon).FirstOrDefaultAsync();
                Guard.IsNotNull(ausbildungsbeginn, nameof(ausbildungsbeginn), "Der Ausbildungsbeginn ist nicht vorhanden.");
                Guard.IsNotNull(ausbildungsbeginn.Value, nameof(ausbildungsbeginn.Value), "Der Ausbildungsbeginn ist nicht vorhanden(2).");
            }

            List<ModulCurriculum> modulCurricula = null;

            modulCurricula = await dbc.ModulCurriculum.Include(i => i.ModulCurriculumLernziel).Where(i => i.KuKey == kursKey).ToListAsync();

            foreach (var mc in modulCurricula)
            {
                // Goals with no participant id apply to everyone; goals carrying an id are kept
                // only when it matches this participant.
                var lc = mc.ModulCurriculumLernziel.Where(i => (i.LernzielTeiltnehmerid == null || i.LernzielTeiltnehmerid == studid)).ToList();

                foreach (var l in lc)
                {
                    // Every entry starts as NotAvailable with an OK document status. These
                    // defaults stay unless the checkDokument branch overwrites them.
                    var leistung = new TeilnehmerLeistung()
                    {
                        LernzileId = l.Lernzielid,
                        Thema = l.Lernzieltext ?? "",
                        Ref = l.Lernzielid,
                        LernzielKapitel = l.LernzielKapitel,
                        Studid = studid,
                        Status = TeilnehmerLeistung.ModulLzStatus.NotAvailable,
                        StatusAz = TeilnehmerLeistung.ModulLzAzStatus.OK,
                        GlobalesDokumentId = l.GlobalesDokumentId,

                    };

                    // calculate Fristen
                    if (calculateFristen)
                    {
                        leistung.FristIngang = await LernzielFristenService.GetFristIngang(studid, kursKey, l.Lernzielid, ersatzkey);

                        if (ausbildungsbeginn != null)
                        {
                            leistung.FristAbgabe = await LernzielFristenService.getFristFertigstellung(studid, kursKey, l.Lernzielid, ausbildungsbeginn.Value, ersatzkey);
                        }
                        else
                        {
                            // With no known training start, the completion deadline falls back to
                            // the current time.
                            leistung.FristAbgabe = DateTime.Now;
                        }
                    }

                    allLeistungen.Add(leistung);
                }
            }

            // zuerst kommen mindestens alle Lernziele.
            var leistungen = allLeistungen;

            // Without a module id the full list is returned unfiltered, and modulLzDetailId and
            // checkDokument have no effect.
            if (teilnehmerModulId != null)
            {
                var svm = new SeminarEinheitService();
                var einheiten = await svm.GetEinheitenViewModelByKuKey(kursKey, studid, true);
                var module = einheiten?.Where(i => i.TeilnehmerModulId == teilnehmerModulId).Select(i => i.Module).FirstOrDefault();

                // If no unit of the course matches the module id, the unfiltered list is returned.
                if (module != null)
                {
                    var modulLz = module.Strukturzeile.SelectMany(i => i.LernzielDetail.Select(ii => ii.LernzielDetail)).OfType<ModulLernzielViewModel>().ToList();

                    if (modulLzDetailId != null)
                    {
                        // Narrows the module's goals to the one detail whose Ref equals
                        // modulLzDetailId.
                        modulLz = modulLz.Where(i => i.Ref == modulLzDetailId).ToList();
                    }

                    var lzIds = modulLz.Select(i => i.LernzielId).ToList();

                    // Filtering keeps the curriculum order and drops goals that are not part of
                    // the module.
                    leistungen = leistungen.Where(i => lzIds.Contains(i.LernzileId)).ToList();

                    if (checkDokument)
                    {
                        foreach (var l in leistungen)
                        {
                            // Entries linked to a global document keep their default statuses;
                            // only entries with GlobalesDokumentId 0 are looked up.
                            if (l.GlobalesDokumentId != 0)
                            {
                                continue;
                            }

                            var kddquery = from kdd in dbc.KursDokumentDetail
                                           where kdd.KuKey == kursKey && kdd.Studid == studid && kdd.LernzielId == l.LernzileId
                                           let prl = (from prln in dbc.ProtokollAblage where prln.KursDokumentDetailId == kdd.KursDokumentDetailId select prln).FirstOrDefault()
                                           select new { kdd, prl };


                            // The newest document detail decides the document status: Probe if a
                            // protocol filing references it, OK otherwise.
                            var kdd_result = await kddquery.OrderByDescending(i => i.kdd.Datum).FirstOrDefaultAsync();

                            if (kdd_result != null)
                            {
                                l.StatusAz = (kdd_result.prl == null) ? TeilnehmerLeistung.ModulLzAzStatus.OK : TeilnehmerLeistung.ModulLzAzStatus.Probe;
                            }

                            // The record is picked by the lowest status enum value first and only
                            // then by the newest date. So if one record maps to Noted and another
                            // to Accepted, the one with the smaller enum value wins regardless of
                            // date, and Datum comes from that same record.
                            var res = await dbc.KursDokumentDetail
                                .Where(i => i.KuKey == kursKey && i.Studid == studid && i.LernzielId == l.LernzileId)
                                .Select(i => new
                                {
                                    Status = i.IsDotSubmitted ? TeilnehmerLeistung.ModulLzStatus.Noted : ((i.Seminareins == false) ? TeilnehmerLeistung.ModulLzStatus.Exists : TeilnehmerLeistung.ModulLzStatus.Accepted),
                                    Datum = i.Datum
                                })
                                .OrderBy(i => i.Status)
                                .ThenByDescending(i => i.Datum)
                                .FirstOrDefaultAsync();

                            if (res != null)
                            {
                                l.Status = res.Status;
                                l.Datum = res.Datum;
                            }
                            else
                            {
                                // A goal with no document records at all is marked Empty.
                                l.Status = TeilnehmerLeistung.ModulLzStatus.Empty;
                            }
                        }
                    }
                }
            }

            return leistungen;
        }
    }
}
