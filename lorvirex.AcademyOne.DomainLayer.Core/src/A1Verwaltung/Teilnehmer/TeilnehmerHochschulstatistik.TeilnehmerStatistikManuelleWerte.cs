/*
 * Loads the manually maintained higher-education statistics values for one student in one course
 * as a single read-only projection. The query starts from the enrolment row matching studid and
 * kurskey. It gathers person, main-address, course-of-study, variant, leave-semester, document and
 * grade data into one view model. Several fields are derived inside the query. The leave-semester
 * count includes every leave that began on or before today. The certificate date prefers the
 * newest print date among documents of type 7 and falls back to the grade record's print date. The
 * duration prefers the variant's months over those of the course of study.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerHochschulstatistik
    {
        /// <summary>
        /// Returns null when the participant has no enrolment in the given course; the caller must
        /// handle that case.
        /// </summary>
        public async Task<HochschulstatistikTeilnehmerInfoViewModel> TeilnehmerStatistikManuelleWerte(int studid, string kurskey)
        {
            // Each call gets its own context from the factory. The using declaration disposes it
            // when the method ends, which is after the awaited query has finished.
            using var context = a1VerwaltungContextFactory.CreateDbContext();

            // No-tracking suits this read-only projection and spares the context from tracking
            // entities.
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // SingleOrDefaultAsync throws if more than one StudentKurs row matches the student and
            // course pair, so that pair is assumed unique.
            var res = await context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                .AsSplitQuery()
                .Select(x =>
                    new HochschulstatistikTeilnehmerInfoViewModel()
                    {
                        Anrede = x.STUD.PIDNavigation.AnredeNavigation.Anrede,
                        Vorname = x.STUD.PIDNavigation.Vorname,
                        Nachname = x.STUD.PIDNavigation.Nachname,
                        StatusId = x.StatusID,
                        VertragBeginn = x.Vertragbeginn,
                        VertragEnde = x.Vertragende,
                        KuendigungDatum = x.KuendDat,
                        Geburtsdatum = x.STUD.PIDNavigation.GebDat,
                        StaatsangehoerigkeitErste = x.STUD.PIDNavigation.Staatsangehoerigkeit,
                        StaatsangehoerigkeitZweite = x.STUD.PIDNavigation.StaatsangehoerigkeitZwei,
                        HauptAdresseOrt = x.STUD.PIDNavigation.Adresses.Where(s => s.Haupt == true).Select(x => x.Ort).FirstOrDefault(),
                        HauptAdresseLand = x.STUD.PIDNavigation.Adresses.Where(s => s.Haupt == true).Select(x => x.Land).FirstOrDefault(),
                        HoererStatus = x.STUD.Hoererstatus,
                        AnzahlBisherigeUrlaubssemester = x.Urlaubssemesters.Count(s => s.Von <= DateTime.Today),
                        GrundExmatrikulation = x.STUD.GrundExmatrikulation,
                        AnmerkungAktuellesUrlaubssemester = x.Urlaubssemesters.Where(s => s.Von <= DateTime.Today && s.Bis >= DateTime.Today).Select(x => x.Anmerkung).FirstOrDefault(),
                        AbschlusstypId = x.KURSKEYNavigation.STUDGANGKEYNavigation.AbschlussTypId,
                        Lehrgangsform = x.KURSKEYNavigation.STUDGANGKEYNavigation.Lehrgangsform,
                        Studienfachmerkmalskombination = x.KURSKEYNavigation.STUDGANGKEYNavigation.StudienfachKombination,
                        VariantenBeschreibung = x.StudiengangVarianteNavigation.Beschreibung,
                        StudiengangDauerMonate = x.StudiengangVarianteNavigation.DauerMonate ?? (int?)x.KURSKEYNavigation.STUDGANGKEYNavigation.DauerMonate,
                        IsImUrlaubssemester = x.Urlaubssemesters.Any(s => s.Von <= DateTime.Today && s.Bis >= DateTime.Today),
                        DatumZeugnis = x.StudentKursAbschlussDokumentes.Where(s => s.Typ == 7).Select(s => s.Druckdatum).OrderByDescending(s => s).FirstOrDefault() ?? x.StudentKursNote.PrintZeugnis,
                        ModulDurchschnittNote = x.StudentKursNote.ModulNote,
                        TeilnehmerCreditPoints = (double?)x.TeilnehmerModules.Sum(a => a.CreditPoints ?? 0)
                    }
                )
                .SingleOrDefaultAsync();
            // Nothing is computed after the query, so every value comes from the projection. In
            // that projection, modules without credit points count as 0. For example, modules with
            // 5, no value and 10 points give 15.
            return res;
        }
    }
}
