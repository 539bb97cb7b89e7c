/*
 * Builds the read-only data shown to a participant about their booked seminar units, and answers
 * related lookups on exam bookings, study variant and course. Each method opens its own
 * no-tracking context from the factory, so the methods can run at the same time without sharing a
 * context. GetTeilnehmerSeminarEinheit starts four loads at once and awaits them together,
 * including IsModulBestandenFromSemEinheitId with its own context. It then fills in learning
 * goals, the deregistration deadline, location, the evaluation offer and lecturers one after
 * another. The other methods are independent single-purpose queries keyed by participant id and
 * course key.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System.Net.Mail;
using lorvirex.AcademyOne.Models.Core.Enums;
using System.Text.Json;
using System.Security.Cryptography;
using Microsoft.Azure.NotificationHubs;
using Microsoft.Extensions.Logging;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    // Zusätzliche TeilnehmerService-Funktionen zu Veranstaltungen
    public partial class TeilnehmerService
    {
        /// <summary>
        /// Returns the participant's view of one seminar unit they booked in the given course, or
        /// null when no such booking with a seminar form exists; the base row, scripts, details and
        /// the module-passed flag are loaded in parallel before the rest is filled in.
        /// </summary>
        public async Task<TeilnehmerSeminarEinheitViewModel> GetTeilnehmerSeminarEinheit(int studid, string kurskey, int seminareinheitId)
        {
            using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            // No tracking is needed because every query here projects into view models and nothing
            // is saved.
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // The setting is read before the query because the projection uses it as the fallback
            // when the degree programme has no Anmeldefrist of its own.
            var minfristTageanmeldungSeminar = verwaltungRepository.Settings.MinFristTageAnmeldungSeminar;

            // The task is started but not awaited here, so the three loads below run while this
            // query is in flight.
            var seminarEinheitTask = verwaltungsContext.StudentSeminars
                .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                .Where(s => s.SeminarEinheitNavigation.SeminarFormID.HasValue && s.SeminarEinheit == seminareinheitId)
                .Select(s => new TeilnehmerSeminarEinheitViewModel
                {
                    Angemeldet = s.bestaetigt ?? false,
                    AnmeldeFristInTagen = s.StudentKur.KURSKEYNavigation.STUDGANGKEYNavigation.Anmeldefrist ?? minfristTageanmeldungSeminar,
                    AufzeichnungenVisible = (s.SeminarEinheitNavigation.UrlAufzeichnung ?? "") != "",
                    AZVW = s.StudentKur.AZVW ?? false,
                    Teilgenommen = s.teilgenommen ?? false,
                    Abgesagt = s.StudiumSems.FirstOrDefault().abgesagt ?? false, // Nehmen wird den ersten Eintrag, dann hat der Teilnehmer das Seminaer nicht mehr besucht. Grund: keine anderen Termine. Denn der Zustand “Veranstaltung soll nachgeholt werden” ist der nach einer Absage der Veranstaltung (Seminareinheit + Seminareinheit Detail)
                    BemerkungAnzeigen = s.SeminarEinheitNavigation.BemerkungZeigen ?? false,
                    Bemerkung = s.SeminarEinheitNavigation.Bemerkung,
                    Beschreibung = s.SeminarEinheitNavigation.Beschreibung,
                    BeschreibungAnzeigen = s.SeminarEinheitNavigation.HasBeschreibung ?? false,
                    Bis = s.SeminarEinheitNavigation.DatumBis,
                    Evaluation = s.SeminarEinheitNavigation.Evaluation ?? false,
                    Freigabe = s.SeminarEinheitNavigation.DatumBestaetigt ?? false,
                    IgnoreVeranstaltungsabsage = s.StudentKur.KURSKEYNavigation.STUDGANGKEYNavigation.IgnoreVeranstaltungsAbsage ?? false,
                    NurUnterlagen = s.NurUnterlagen ?? false,
                    OrtFreigabe = s.SeminarEinheitNavigation.OrtBestaetigt ?? false,
                    OrtId = s.SeminarEinheitNavigation.OrtID,
                    SeminarEinheitId = s.SeminarEinheitNavigation.SemEinheitID,
                    SeminarFormId = s.SeminarEinheitNavigation.SeminarFormID ?? 1,
                    SeminarTemplateId = s.SeminarEinheitNavigation.IDSeminarTemplate ?? 0,
                    StandardDozentId = s.SeminarEinheitNavigation.DozentID,
                    TerminFreigabe = s.SeminarEinheitNavigation.TerminBestaetigt ?? false,
                    Titel = s.SeminarEinheitNavigation.SeminarTitel,
                    SeminarTyp = s.SeminarEinheitNavigation.SeminarForm.Bezeichnung,
                    Von = s.SeminarEinheitNavigation.DatumVon ?? DateTime.MinValue,
                    WebinarLink = s.SeminarEinheitNavigation.Url,
                    ZoomUserId = s.SeminarEinheitNavigation.ZoomDozent.ZoomUserId,
                    Aufzeichnung = s.SeminarEinheitNavigation.UrlAufzeichnung

                })
                .FirstOrDefaultAsync();

            var seminarSkripteTask = veranstaltungsService.GetSeminarSkripteAsync(seminareinheitId);

            HashSet<int> semEinheitIds = new()
            {
                seminareinheitId
            };

            var seminarDetailsTask = veranstaltungsService.GetSeminarEinheitDetailsAsync(semEinheitIds);

            // This check opens its own context, so it can run alongside the query on
            // verwaltungsContext.
            var isModulBestandenTask = IsModulBestandenFromSemEinheitId(studid, kurskey, seminareinheitId);

            // After WhenAll every task has completed, so the .Result reads below do not block.
            await Task.WhenAll(seminarEinheitTask, seminarSkripteTask, seminarDetailsTask, isModulBestandenTask);

            // FirstOrDefaultAsync yields null when the participant has no booking for this unit or
            // the unit has no SeminarFormID, and null is returned.
            var teilnehmerSeminarEinheit = seminarEinheitTask.Result;
            if (teilnehmerSeminarEinheit == null)
            {
                // The null-forgiving operator lets null through the non-nullable return type, so
                // callers must still check for null.
                return null!;
            }

            teilnehmerSeminarEinheit.SeminarDetails = seminarDetailsTask.Result;
            teilnehmerSeminarEinheit.Skripte = seminarSkripteTask.Result;
            // Each script takes the unit's start date, so scripts carry the same Von as the unit
            // they belong to.
            teilnehmerSeminarEinheit.Skripte.ForEach(s => s.Von = teilnehmerSeminarEinheit.Von);
            teilnehmerSeminarEinheit.IsModulFromSeminarBestanden = isModulBestandenTask.Result;

            // For seminar form ids 8 and 4, each detail gets the learning-goal name of the
            // participant's workshop booking, with one query per detail. This runs after WhenAll,
            // so it never overlaps the first query on the same context.
            if ((teilnehmerSeminarEinheit.SeminarFormId == 8 ||
                teilnehmerSeminarEinheit.SeminarFormId == 4) &&
                teilnehmerSeminarEinheit.SeminarDetails.Any())
            {
                foreach (var workshop in teilnehmerSeminarEinheit.SeminarDetails)
                {
                    workshop.Lernzielname = verwaltungsContext.TeilnehmerWorkshops
                        .Where(s => s.WorkshopID == workshop.SeminarEinheitDetailId && s.StudentSeminar.STUDID == studid && s.StudentSeminar.KURSKEY == kurskey)
                        .Select(x => x.StudentSeminar.StudiumLZModules.FirstOrDefault().ModulLZDetail.Bezeichnung)
                        .FirstOrDefault() ?? string.Empty;
                }
            }

            var minfristTageAbmeldungSeminar = verwaltungRepository.Settings.MinFristTageAbmeldungSeminar;
            // The deregistration deadline is the start date minus the lead days set for the form.
            // For example, a lead of 14 days with Von on the 20th gives the 6th.
            // Workshop_inVerbund instead uses the end date and needs Bis to be set.
            teilnehmerSeminarEinheit.AblaufDatum = teilnehmerSeminarEinheit.SeminarForm switch
            {
                SeminarFormen.Webinar
                => teilnehmerSeminarEinheit.Von.AddDays(-verwaltungRepository.Settings.MinFristTageAbmeldungWebinar),
                SeminarFormen.OnlineSeminar
                => teilnehmerSeminarEinheit.Von.AddDays(-verwaltungRepository.Settings.MinFristTageAbmeldungOnlineSeminar),
                SeminarFormen.Workshop_inVerbund
                => teilnehmerSeminarEinheit.Bis!.Value,
                SeminarFormen.Seminar_inBlock or SeminarFormen.Workshop_inSkillsLab
                => teilnehmerSeminarEinheit.Von.AddDays(-minfristTageAbmeldungSeminar),
                _ => teilnehmerSeminarEinheit.Von.AddDays(-minfristTageAbmeldungSeminar),
            };

            if (teilnehmerSeminarEinheit.OrtId != null)
            {
                // The location is only loaded when the unit has one, and it is awaited on its own
                // after the parallel phase.
                teilnehmerSeminarEinheit.SeminarOrt = await veranstaltungsService.GetSeminarOrtAsync(teilnehmerSeminarEinheit.OrtId.Value);
            }

            // Collects the ids of every lecturer to load, the unit's standard lecturer plus those
            // of all details, so each one is fetched once.
            HashSet<int> dozentenIds = new();


            if (teilnehmerSeminarEinheit.StandardDozentId != null)
            {
                dozentenIds.Add(teilnehmerSeminarEinheit.StandardDozentId.Value);
            }


            var now = DateTime.Now;
            // Live state lasts from the start until five hours after the end, e.g. Bis 12:00 keeps
            // the unit live until 17:00. Without Bis the unit is not live.
            var isLiveState = teilnehmerSeminarEinheit.Von <= now && teilnehmerSeminarEinheit.Bis.HasValue && teilnehmerSeminarEinheit.Bis.Value.AddHours(5) >= now;



            // An evaluation is offered only when all of these hold: per-event validation is
            // enabled, the unit has evaluation on with an allowed form, it is live or attended,
            // and this participant has no feedback record for the unit yet. The unit id is matched
            // against ForeignKey as a string.
            if (verwaltungRepository.Settings.UseValidierungProVeranstaltung
                && teilnehmerSeminarEinheit.Evaluation
                && teilnehmerSeminarEinheit.IsEvaluationSeminarFormOk
                && (isLiveState || teilnehmerSeminarEinheit.Teilgenommen)
                && !verwaltungsContext.StudentKursEvaluations.Any(a => a.ForeignKey == teilnehmerSeminarEinheit.SeminarEinheitId.ToString()
                                            && a.STUDID == studid
                                            && a.KURSKEY == kurskey
                                            && a.EvaluationsTyp == (int)TeilnehmerEvaluationTyp.TeilnehmerFeedback)
                )
            {
                // The questions are the participant-type question set, and CanEvaluate stays false
                // whenever any condition above fails.
                teilnehmerSeminarEinheit.EvaluationItems = await veranstaltungsService.GetEvaluationsFragen(LoginType.Teilnehmer);
                teilnehmerSeminarEinheit.CanEvaluate = true;
            }


            // Adds the lecturer ids of every detail to the set, skipping ids already present from
            // the standard lecturer or an earlier detail.
            teilnehmerSeminarEinheit.SeminarDetails
                .SelectMany(s => s.Dozenten)
                .Select(s => s.DozentenId)
                .ToList()
                .ForEach(dozentId =>
                {
                    if (!dozentenIds.Contains(dozentId))
                    {
                        dozentenIds.Add(dozentId);
                    }
                });


            // Lecturer details are only requested when at least one id exists, so otherwise
            // Dozenten keeps its default.
            if (dozentenIds.Any())
            {
                teilnehmerSeminarEinheit.Dozenten = await veranstaltungsService.GetSeminarDozentenDetailsAsync(dozentenIds);
            }



            return teilnehmerSeminarEinheit;
        }

        // prüft modul vom ausgewählten veranstaltung bestanden wurde
        public async Task<bool> IsModulBestandenFromSemEinheitId(int studid, string kursKey, int semEinheitId)
        {

            // Uses a separate context because GetTeilnehmerSeminarEinheit runs this concurrently
            // with its own query.
            using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // A null result covers both a missing unit and a unit without a template, and both
            // lead to false.
            var templateSeminarId = verwaltungsContext.SeminarEinheits
                .Where(s => s.SemEinheitID == semEinheitId)
                .Select(s => s.IDSeminarTemplate)
                .SingleOrDefault();
            if (templateSeminarId != null)
            {
                // Looks for the participant's study-plan entry in this course for the same seminar
                // template that is linked to a module. It compares templates rather than units, so
                // any unit built from that template counts.
                var seminar = await verwaltungsContext.StudiumSems.Include(t => t.TeilnehmerModul)
                .FirstOrDefaultAsync(s => s.STUDID == studid
                               && s.KURSKEY == kursKey
                               && s.SeminarTemplateID != null
                               && s.SeminarTemplateID == templateSeminarId
                               && s.TeilnehmerModulId != null);


                // The result is true only when such an entry exists and its module has
                // CreditPoints set. A missing entry gives null through the ?. operator, which
                // compares as not equal and yields false.
                return seminar?.TeilnehmerModul.CreditPoints != null;
            }
            return false;
        }
        /// <summary>
        /// Finds a booking of the participant in the course whose first workshop starts at exactly
        /// the same time as the given unit detail, and returns a short view of it. It matches on
        /// start time rather than detail id, and returns null when the detail, its start time or
        /// such a booking is missing.
        /// </summary>
        public async Task<TeilnehmerSeminarEinheitViewModel?> CheckKlausurBuchungExist(int studid, string kurskey, int seminarEinheitId, int seminarEinheitDetailId)
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            var termin = await context.SeminarEinheitDetails
                  .Where(s => s.SEID == seminarEinheitId && s.SEDID == seminarEinheitDetailId)
                  .Select(x => x.Von)
                  .FirstOrDefaultAsync();
            if (termin is not null)
            {
                var vorhandenerTermin = await context.StudentSeminars
                                 .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .Where(x => x.TeilnehmerWorkshops.FirstOrDefault().Workshop.Von == termin.Value)
                    .Select(x => x.ID).FirstOrDefaultAsync();
                // FirstOrDefaultAsync yields 0 for an int id when nothing matches, so a positive
                // id means a booking at that time exists.
                if (vorhandenerTermin > 0)
                {
                    return await context.StudentSeminars
                    .Where(x => x.ID == vorhandenerTermin)
                    .Select(s => new TeilnehmerSeminarEinheitViewModel
                    {
                        Titel = s.StudiumLZModules.FirstOrDefault().ModulLZDetail.Bezeichnung,
                        Angemeldet = s.bestaetigt ?? false,
                        AZVW = s.StudentKur.AZVW ?? false,
                        Teilgenommen = s.teilgenommen ?? false,
                        Abgesagt = s.StudiumSems.FirstOrDefault().abgesagt ?? false,
                        Bis = s.SeminarEinheitNavigation.DatumBis,
                        NurUnterlagen = s.NurUnterlagen ?? false,
                        SeminarEinheitId = s.SeminarEinheitNavigation.SemEinheitID,
                        SeminarFormId = s.SeminarEinheitNavigation.SeminarFormID ?? 1,
                        SeminarTemplateId = s.SeminarEinheitNavigation.IDSeminarTemplate ?? 0,
                        StandardDozentId = s.SeminarEinheitNavigation.DozentID,
                        SeminarTyp = s.SeminarEinheitNavigation.SeminarForm.Bezeichnung,
                        Von = s.SeminarEinheitNavigation.DatumVon ?? DateTime.MinValue
                    }).FirstOrDefaultAsync();
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the study variant stored on the participant's course enrolment. If there is
        /// none, it returns the id of the default template variant of the course's degree
        /// programme, otherwise null.
        /// </summary>
        public async Task<int?> GetTeilnehmerVariante(int studid, string kursKey)
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            var result = await context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kursKey).Select(x => x.StudiengangVariante).FirstOrDefaultAsync();
            if (result != null)
            {
                return result;
            }
            else
            {
                // This lookup runs synchronously, and a missing course or programme key falls
                // through to null.
                var studgangKey = context.Kurs.Where(s => s.KURSKEY == kursKey).Select(a => a.STUDGANGKEY).FirstOrDefault();
                if (studgangKey != null)
                {
                    // Only a template marked IstStandard is taken, and if several exist the first
                    // one returned wins.
                    var templateVarianteId = await context.TemplateStudiengangVariantens.Where(a => a.STUDGANGKEY == studgangKey && a.IstStandard == true).FirstOrDefaultAsync();
                    if (templateVarianteId != null)
                    {
                        return templateVarianteId.Id;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the course's start date and degree programme key. SingleAsync throws when no
        /// course, or more than one, has this key.
        /// </summary>
        public async Task<KursBaseViewModel> GetKurs(string kursKey)
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            return await context.Kurs.Where(k => k.KURSKEY == kursKey)
               .Select(k => new KursBaseViewModel
               {
                   Beginn = k.Beginn,
                   StudiengangKey = k.STUDGANGKEY
               }).SingleAsync();
        }
    }
}
