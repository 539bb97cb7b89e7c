/*
 * Records that a participant did not sit an enrolled exam. It reads the seminar enrolment and its
 * first learning-goal module, then writes a grade of 0 either to the open attempt or to the
 * module. While fewer than two attempts exist, it also adds a further attempt and a dated remark,
 * and calls DeletePruefungsAnmeldung. All entity changes go through one context and are written by
 * the single SaveChangesAsync at the end.
 */
using lorvirex.AcademyOne.Core.Utilities;
using lorvirex.AcademyOne.Data.Verwaltung.UOW;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Services.Verwaltung.GenericService;
using lorvirex.AcademyOne.Services.Verwaltung.TeilnehmerService;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerPrüfungsanmeldung
    {
        /// <summary>
        /// Expects studentSeminarId to match exactly one StudentSeminar row, because the later
        /// lookups read fields of the projected result without a null check; sachbearbeiter is
        /// stored on the remark and passed on.
        /// </summary>
        public async Task PruefungNichtAbgelegt(int studentSeminarId, string sachbearbeiter)
        {
            using (var ctx = a1VerwaltungContextFactory.CreateDbContext()!)
            {
                // The projection reads only the first linked module and first workshop; the
                // workshop start supplies the remark's time and its ID the new attempt's detail
                // ID.
                var teilnehmer = await ctx.StudentSeminars.Where(s => s.ID == studentSeminarId)
                    .Select(x => new
                    {
                        x.STUDID,
                        x.KURSKEY,
                        x.StudiumLZModules.FirstOrDefault().ModulLZDetailID,
                        DatumVon = x.SeminarEinheitNavigation.DatumVon,
                        Uhrzeit = x.TeilnehmerWorkshops.FirstOrDefault().Workshop.Von,
                        SemEinheitId = x.SeminarEinheit,
                        SemEinheitDetailId = x.TeilnehmerWorkshops.FirstOrDefault().WorkshopID,
                        Klausur = x.StudiumLZModules.FirstOrDefault().ModulLZDetail.Bezeichnung
                    })
                    .SingleOrDefaultAsync();

                // Include loads the attempts so they can be counted and one of them graded in
                // memory; if no module row matches the three keys, lz is null.
                var lz = await ctx.StudiumLZModules
                    .Include(s => s.StudiumLZModuleVersuches)
                    .FirstOrDefaultAsync(a => 
                        a.STUDID == teilnehmer.STUDID && 
                        a.KURSKEY == teilnehmer.KURSKEY && 
                        a.ModulLZDetailID == teilnehmer.ModulLZDetailID);

                // Taken before any attempt is added, so it is the existing count plus one.
                int versuche = lz.StudiumLZModuleVersuches.Count() + 1;

                // If an attempt has no grade, the newest such one (highest IDVersuch) gets 0;
                // otherwise the module's own Bewertung is set to 0, but only when it is still
                // empty.
                if(lz.StudiumLZModuleVersuches.Any() && lz.StudiumLZModuleVersuches.Any(s => !s.Note.HasValue))
                {
                    lz.StudiumLZModuleVersuches.Where(s => !s.Note.HasValue)
                        .OrderByDescending(s => s.IDVersuch)
                        .FirstOrDefault()
                        .Note = 0;
                }
                else
                {
                    if(!lz.Bewertung.HasValue) lz.Bewertung = 0;
                }

                // With two or more existing attempts, only the grade change above is saved.
                if(lz.StudiumLZModuleVersuches.Count < 2)
                {
                    // Versuch is the existing count plus two, so one existing attempt gives 3; the
                    // entry date falls back to today.
                    var studiumLzVersuch = new StudiumLZModuleVersuche
                    {
                        DatumEintrag = teilnehmer.DatumVon.HasValue
                            ? teilnehmer.DatumVon.GetValueOrDefault()
                            : DateTime.Today,
                        KURSKEY = lz.KURSKEY,
                        ModulLZDetailID = lz.ModulLZDetailID,
                        STUDID = lz.STUDID,
                        Versuch = versuche + 1,
                        SeminarEinheitId = teilnehmer.SemEinheitId,
                        SeminarEinheitDetailId = teilnehmer.SemEinheitDetailId
                    };

                    ctx.StudiumLZModuleVersuches.Add(studiumLzVersuch);

                    lz.Teilnahme = false;
                    // The new attempt has no Note, so it never counts here; one attempt just
                    // graded 0 gives Versuch 2.
                    lz.Versuch = lz.StudiumLZModuleVersuches.Count(s => s.Note.HasValue) + 1;

                    // Builds "Am <dd.MM.yyyy> n. a. <Klausur> (<HH:mm> Uhr) >> Fehlversuch", using
                    // today and the current time when the seminar date or workshop time is
                    // missing.
                    StringBuilder bemerkungBuilder = new StringBuilder();
                    bemerkungBuilder.Append("Am ");
                    bemerkungBuilder.Append((teilnehmer.DatumVon.HasValue
                        ? teilnehmer.DatumVon.GetValueOrDefault()
                        : DateTime.Today).ToString("dd.MM.yyyy"));
                    bemerkungBuilder.Append(" n. a. ");
                    bemerkungBuilder.Append(teilnehmer.Klausur);
                    bemerkungBuilder.Append(" (");
                    bemerkungBuilder.Append((teilnehmer.Uhrzeit.HasValue
                        ? teilnehmer.Uhrzeit.GetValueOrDefault()
                        : DateTime.Now).ToString("HH:mm"));
                    bemerkungBuilder.Append(" Uhr) >> Fehlversuch");

                    var teilnehmerbemerkung = new TeilnehmerBemerkungen
                    {
                        Studid = teilnehmer.STUDID,
                        Kurskey = teilnehmer.KURSKEY,
                        Bemerkung = new Bemerkung()
                        {
                            BemerkungText = bemerkungBuilder.ToString(),
                            Sachbearbeiter = sachbearbeiter,
                            EintragDatum = DateTime.Now,
                            BemerkungBereichID = 4
                        }
                    };
                    ctx.TeilnehmerBemerkungens.Add(teilnehmerbemerkung);

                    // Runs before SaveChangesAsync, so this context's grade, attempt and remark
                    // changes are still unsaved while it executes.
                    await DeletePruefungsAnmeldung(
                        studentSeminarId: teilnehmer.STUDID, 
                        kursKey: teilnehmer.KURSKEY, 
                        modulLZDetailId: teilnehmer.ModulLZDetailID, 
                        semEinheitId: teilnehmer.SemEinheitId,
                        UpdateOnlyTeilnahme: false,
                        auchAnrechnen: false, 
                        sachbearbeiter:sachbearbeiter, 
                        ohneCheck: false);
                }

                // Persists the grade, the new attempt and the remark together.
                await ctx.SaveChangesAsync();
            }
        }        
    }
}
