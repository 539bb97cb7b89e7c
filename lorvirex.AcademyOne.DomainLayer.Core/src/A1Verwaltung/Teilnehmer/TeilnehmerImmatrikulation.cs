/*
 * Builds enrolment and de-enrolment views of a student's course from the StudentKurs data and its
 * related records. Immatrikulation runs three independent read-only queries at once, one per
 * private helper. It then merges their results into one view model: personal and contract data, a
 * text for study type and duration, and counts of semesters and leave semesters. Every method
 * opens and disposes its own context from the injected factory, so the concurrent queries never
 * share one context. Dates, salutations and study-type texts are formatted according to the
 * requested language.
 */
using System.Globalization;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Immatrikulation;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Helper;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{

    public class TeilnehmerImmatrikulation
    {

        /// <summary>
        /// Creates a fresh context per call, which lets the three queries in Immatrikulation run
        /// concurrently without sharing a context instance.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

        public TeilnehmerImmatrikulation(IDbContextFactory<A1VerwaltungContext> verwaltungFactory)
        {
            this.a1VerwaltungContextFactory = verwaltungFactory;
        }

        /// <summary>
        /// Returns null when no StudentKurs row exists for the student and course; the other two
        /// results are still computed in that case but discarded.
        /// </summary>
        public async Task<ImmatrikulationViewModel?> Immatrikulation(int studid, string kurskey, DateTime semester, Language language)
        {
            Task<ImmatrikulationViewModel> immatrikulationTask = LoadImmatrikulation(studid, kurskey, language);
            Task<string> studienTypTask = GetStudienTyp(studid, kurskey, semester, language);
            // The tuple is deconstructed by position, so its element order (leave count, currently
            // on leave, net semester count, semester text) must match what GetInfoSemester
            // returns, whatever the element names say.
            Task<(int items, bool value, int summe, string)> infoSemesterTask = GetInfoSemester(studid, kurskey, semester);

            // All three tasks have started before this await, so their database round trips
            // overlap; an exception from any of them surfaces here.
            await Task.WhenAll(immatrikulationTask, studienTypTask, infoSemesterTask);

            (int urlaubsSemester, bool aktuellImUrlaubssemester, int anzahlSemester, string aktuellesSemester) = infoSemesterTask.Result;

            ImmatrikulationViewModel immatrikulation = immatrikulationTask.Result;
            if (immatrikulation is not null)
            {
                immatrikulation.Studientyp = studienTypTask.Result;
                immatrikulation.AktuellImUrlaubssemester = aktuellImUrlaubssemester;
                immatrikulation.UrlaubsSemester = urlaubsSemester;
                immatrikulation.AnzahlSemester = anzahlSemester;
                immatrikulation.AktuellesSemester = aktuellesSemester;
            }

            return immatrikulation;
        }

        private async Task<ImmatrikulationViewModel> LoadImmatrikulation(int studid, string kurskey, Language language)
        {
            using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
            // Only projections are read, so change tracking would add cost without benefit.
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // SingleOrDefaultAsync returns null if there is no enrolment for this student and
            // course, and throws if there is more than one. A missing record reaches the null check
            // in Immatrikulation.
            ImmatrikulationViewModel? result = await context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                                                              .Select(x => new ImmatrikulationViewModel
                                                              {
                                                                  STUDID = studid,
                                                                  Anrede = x.STUD.PIDNavigation.AnredeNavigation.Anrede,

                                                                  Vorname = x.STUD.PIDNavigation.Vorname,
                                                                  Nachname = x.STUD.PIDNavigation.Nachname,
                                                                  GebDat = x.STUD.PIDNavigation.GebDat,
                                                                  Vertragsbeginn = x.Vertragbeginn.HasValue ?
                                                                                   (language == Language.Deutsch ? x.Vertragbeginn.Value.ToString("dd.MM.yyyy") : x.Vertragbeginn.Value.ToString("MM/dd/yy", new CultureInfo("en-GB"))) : string.Empty,
                                                                  VertragsbeginnDatum = x.Vertragbeginn,
                                                                  VertragsendeDatum = x.Vertragende,
                                                                  HoererStatus = x.Zweithoerer ?? false ? "Zweithörer" : "Haupthörer",
                                                                  Studiengang = x.KURSKEYNavigation.STUDGANGKEYNavigation.Studiengang,
                                                                  Studienabschluss = x.KURSKEYNavigation.STUDGANGKEYNavigation.Abschluss,

                                                                  AdresseStrasse = x.STUD.PIDNavigation.Adresses.Where(s => s.Haupt == true).FirstOrDefault().Strasse,
                                                                  AdresseOrt = x.STUD.PIDNavigation.Adresses.Where(s => s.Haupt == true).FirstOrDefault().Ort,
                                                                  AdressePLZ = x.STUD.PIDNavigation.Adresses.Where(s => s.Haupt == true).FirstOrDefault().Plz,
                                                                  AdresseLand = x.STUD.PIDNavigation.Adresses.Where(s => s.Haupt == true).FirstOrDefault().Land,
                                                              }).SingleOrDefaultAsync();

            // The null! return keeps the non-nullable task type while letting Immatrikulation
            // detect a missing enrolment.
            if (result is null)
            {
                return null!;
            }

            // Only the two German salutations are translated, and only for English; any other
            // value, or any other language, passes through unchanged.
            result.Anrede = result.Anrede switch
            {
                "Herr" => language == Language.Englisch ? "Mr." : result.Anrede,
                "Frau" => language == Language.Englisch ? "Ms." : result.Anrede,
                _ => result.Anrede,
            };

            return result;
        }

        /// <summary>
        /// Builds a label such as "7-Semester-Variante (Vollzeitstudium)" from a description and a
        /// duration in semesters, which is the stored months divided by 6 using integer division
        /// (42 months gives 7, 45 months also gives 7).
        /// </summary>
        private async Task<string> GetStudienTyp(int studid, string kurskey, DateTime semester, Language language)
        {
            using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            var data = await context.StudentKurs.Where(x => x.STUDID == studid && x.KURSKEY == kurskey)
                                                .Select(x => new
                                                {
                                                    DauerMonateVariante = x.StudiengangVarianteNavigation.DauerMonate,
                                                    DauerMonateStudiengang = x.KURSKEYNavigation.STUDGANGKEYNavigation.DauerMonate,
                                                    VarianteBeschreibung = x.StudiengangVarianteNavigation.Beschreibung,
                                                    x.KURSKEYNavigation.STUDGANGKEYNavigation.Lehrgangsform,
                                                    x.StudiengangVarianteBeforeChange,
                                                    x.StudiengangVarianteStartDatum,
                                                    x.StudiengangVariante
                                                }).SingleOrDefaultAsync();

            // No enrolment yields an empty label rather than an exception.
            if (data is null)
            {
                return string.Empty;
            }

            string? gangsart;
            int? dauer;
            // Applies only when a variant change is recorded and the requested semester lies
            // before its start date. Here the description falls back to "", and dauer stays null
            // if the variant has no months; a null interpolates as empty, giving
            // "-Semester-Variante (...)".
            if (data.StudiengangVarianteStartDatum is not null && data.StudiengangVarianteBeforeChange is not null && semester < data.StudiengangVarianteStartDatum)
            {
                (gangsart, dauer) = (data.VarianteBeschreibung ?? "", data.DauerMonateVariante / 6);
            }
            else if (data.StudiengangVariante is not null)
            {
                // With a current variant, its description wins; otherwise the Lehrgangsform code
                // is cast to the StudienTyp enum and its name is used. A missing month count
                // counts as 0.
                gangsart = data.VarianteBeschreibung ?? (data.Lehrgangsform is not null ? ((StudienTyp)data.Lehrgangsform).ToString() : "");
                dauer = data.DauerMonateVariante.GetValueOrDefault() / 6;
            }
            else
            {
                // Without any variant, both the label and the duration come from the course's
                // degree programme.
                gangsart = data.Lehrgangsform is not null ? ((StudienTyp)data.Lehrgangsform).ToString() : "";
                dauer = data.DauerMonateStudiengang.GetValueOrDefault() / 6;
            }

            // Lehrgangsform 10 returns a fixed dual-study text for German and English regardless
            // of gangsart; any other language falls through to the generic checks below.
            if (data.Lehrgangsform == 10)
            {
                if (language == Language.Deutsch)
                {
                    return $"{dauer}-Semester (duales Vollzeit-Studium)";
                }
                if (language == Language.Englisch)
                {
                    return $"{dauer}-semesters (dual study)";
                }
            }

            // The English mapping works on substrings of the German label. "Duales
            // Vollzeit-Studium" contains a hyphen, so it does not match "Vollzeitstudium" and
            // reaches its own branch.
            if (language == Language.Englisch && gangsart.Contains("Vollzeitstudium"))
            {
                return $"{dauer}-semesters (full-time-study)";
            }
            else if (language == Language.Englisch && gangsart.Contains("Teilzeitstudium"))
            {
                return $"{dauer}-semesters (part-time-study)";
            }
            else if (language == Language.Englisch && gangsart.Contains("Duales Vollzeit-Studium"))
            {
                return $"{dauer}-semesters (dual study)";
            }
            else
            {
                // German output, and any English label that matches none of the known forms, keeps
                // the German wording.
                return $"{dauer}-Semester-Variante ({gangsart})";
            }
        }

        /// <summary>
        /// Returns the leave-semester count, whether the reference semester falls inside a leave
        /// period, the net semester count and the semester text. An unknown enrolment gives zeros,
        /// false and an empty string.
        /// </summary>
        private async Task<(int urlaubsSemester, bool aktuellImUrlaubssemester, int anzahlSemester, string aktuellesSemester)> GetInfoSemester(int studid, string kurskey, DateTime semester)
        {
            using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            var data = await context.StudentKurs.Where(x => x.STUDID == studid && x.KURSKEY == kurskey)
                          .Select(x => new
                          {
                              x.Vertragbeginn,
                              x.KuendDat,
                              x.StatusID,
                              x.AnzahlUrlaubsSemester,
                              x.Hochschulsemester,
                              x.UrlaubssemesterVon,
                              x.UrlaubssemesterBis,
                              HasUS = x.Urlaubssemesters.Any()
                          }).SingleOrDefaultAsync();

            if (data is not null)
            {
                // For a terminated enrolment (status "k") whose termination date lies before the
                // requested semester, the counting stops at the start of the semester before
                // termination. That date comes back as a dd.MM.yyyy string and is parsed again
                // with the invariant culture.
                DateTime tempSemester = data.StatusID == "k" && data.KuendDat is not null && data.KuendDat < semester ?
                    DateTime.ParseExact(CalculateSemester.GetVorherSemesterBeginnDatum((DateTime)data.KuendDat), "dd.MM.yyyy", CultureInfo.InvariantCulture) :
                    semester;

                string aktuellesSemester = CalculateSemester.GetAktuellesSemesterText(tempSemester);
                // Vertragbeginn must be set, because .Value throws otherwise. Example: 14 months
                // between contract start and reference semester, with 2 prior university
                // semesters, gives 14/6 = 2, plus 2, plus 1, which is 5.
                int anzahlSemester = (CalculateSemester.GetMonthsBetweenDates(data.Vertragbeginn.Value, tempSemester) / 6) + data.Hochschulsemester.GetValueOrDefault() + 1;

                //Wenn Urlaubssemester im System
                int urlaubsSemester;
                bool aktuellImUrlaubssemester;
                // Urlaubssemester rows take precedence over the legacy fields on StudentKurs
                // whenever at least one row exists.
                if (data.HasUS)
                {
                    // Counts every leave period that started on or before the reference date,
                    // including one still running. These two queries run synchronously on this
                    // method's own context.
                    urlaubsSemester = context.Urlaubssemesters.Count(s => s.STUDID == studid && s.KURSKEY == kurskey && s.Von <= tempSemester);
                    aktuellImUrlaubssemester = context.Urlaubssemesters.Any(s => s.STUDID == studid && s.KURSKEY == kurskey && s.Von <= tempSemester && s.Bis >= tempSemester);
                }
                else //alte Urlaubssemester im StudKur
                {
                    // Negative or missing legacy counts are treated as 0.
                    urlaubsSemester = data.AnzahlUrlaubsSemester.HasValue && data.AnzahlUrlaubsSemester.Value >= 0 ? data.AnzahlUrlaubsSemester.Value : 0;
                    // Only the date part of the legacy bounds is compared, while tempSemester is
                    // compared as given.
                    aktuellImUrlaubssemester = data.UrlaubssemesterVon.HasValue && data.UrlaubssemesterBis.HasValue && data.UrlaubssemesterVon.Value.Date <= tempSemester && data.UrlaubssemesterBis.Value.Date >= tempSemester ? true : false;
                }

                // Leave semesters are subtracted from the gross count and the result is clamped at
                // 0. For example, 5 semesters minus 2 leave semesters gives 3, and 1 minus 2 gives
                // 0.
                int summe = anzahlSemester - urlaubsSemester;
                summe = summe >= 0 ? summe : 0;

                return new(urlaubsSemester, aktuellImUrlaubssemester, summe, aktuellesSemester);
            }
            else
            {
                return new(0, false, 0, string.Empty);
            }
        }

        /// <summary>
        /// Never returns null in practice: a missing enrolment yields an empty view model.
        /// UrlaubsSemester here is the total number of leave rows, with no date filter, unlike
        /// GetInfoSemester.
        /// </summary>
        public async Task<ImmatrikulationViewModel?> Exmatrikulation(int studid, string kurskey)
        {
            using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            return await context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                                            .Select(x => new ImmatrikulationViewModel
                                            {
                                                Vorname = x.STUD.PIDNavigation.Vorname,
                                                Nachname = x.STUD.PIDNavigation.Nachname,
                                                GebDat = x.STUD.PIDNavigation.GebDat,
                                                VertragsbeginnDatum = x.Vertragbeginn,
                                                VertragsendeDatum = x.Vertragende,
                                                Studiengang = x.KURSKEYNavigation.STUDGANGKEYNavigation.Studiengang,
                                                UrlaubsSemester = x.Urlaubssemesters.Count,
                                                StatusID = x.StatusID,
                                                KuendigungDatum = x.KuendDat,
                                            }).SingleOrDefaultAsync() ?? new ImmatrikulationViewModel();
        }

        /// <summary>
        /// Returns an empty list when the student has no leave periods for the course.
        /// </summary>
        public async Task<List<Urlaubssemester>> GetUrlaubssemester(int studid, string kurskey)
        {
            using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            return await context.Urlaubssemesters.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).ToListAsync();
        }

    }
}
