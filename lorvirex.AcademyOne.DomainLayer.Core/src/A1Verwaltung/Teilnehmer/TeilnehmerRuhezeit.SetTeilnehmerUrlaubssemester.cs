/*
 * Shifts a participant's course forward by the length of a leave semester. The von–bis period is
 * turned into a whole number of months. The StudentKurs is then loaded with its payments, modules,
 * shipments and assessments into one tracked context. Contract and support end, pending payment
 * dates, module starts, unsent shipments and ungraded assessments dated on or after von are moved
 * by that many months. Assessments tied to a seminar unit keep their date and lose their exam
 * registration through tnPruefungsanmeldung instead, and all changes are written by one save at
 * the end.
 */
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using ProtokollArt = lorvirex.AcademyOne.Models.Core.Enums.ProtokollArt;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerRuhezeit
    {
        public async Task SetTeilnehmerUrlaubssemester(int studid, string kurskey, DateTime von, DateTime bis, string anmerkung, string sachbearbeiter)
        {
            // When von lies after bis, von moves one day later, and the next check then compares
            // against this adjusted value.
            if (von > bis)
            {
                von = von.AddDays(1);
            }

            // Moving bis one day past its end makes a leave ending on a month's last day count
            // that month in full: von on 1 March and bis on 31 August becomes 1 September and
            // gives 9 − 3 = 6 months.
            if (bis > von)
            {
                bis = bis.AddDays(1);
            }

            // Days are ignored and only calendar months and years count, so 10 November to 5
            // February of the next year gives (2 − 11) + 12 × 1 = 3.
            int monateUrlaub = (bis.Month - von.Month) + 12 * (bis.Year - von.Year);

            using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
            // SingleAsync throws when no row or more than one row matches the STUDID and KURSKEY
            // pair. Split queries keep the many collection includes from multiplying rows in a
            // single join.
            StudentKur studentKurs = await context.StudentKurs
                .Include(t => t.StudiumLHs)
                .Include(t => t.StudiumLZModules)
                .Include(t => t.Zahlungs)
                .Include(t => t.StudiumLZs).ThenInclude(t => t.StudiumLZSemEinheit)
                .Include(t => t.StudiumLZModules)
                .Include(t => t.TeilnehmerModules)
                .Include(t => t.StudentSeminars)
                .AsSplitQuery()
                .SingleAsync(sk => sk.STUDID == studid && sk.KURSKEY == kurskey);

            // The support end is shifted only when one is set.
            if (studentKurs.BetreuungEnde != null)
            {
                studentKurs.BetreuungEnde = studentKurs.BetreuungEnde.Value.AddMonths(monateUrlaub);
            }

            studentKurs.Vertragende = studentKurs.Vertragende.Value.AddMonths(monateUrlaub);

            // Every list is built before any date changes, so each filter sees the original dates,
            // and entries dated before von stay where they are.
            List<Zahlung> zahlungen = studentKurs.Zahlungs.Where(s => s.ZahlDatSoll >= von && s.ZahlDatSoll.HasValue).ToList();
            List<TeilnehmerModule> modules = studentKurs.TeilnehmerModules.Where(s => s.StartDatum >= von && s.StartDatum.HasValue).ToList();
            // Only items without a verschicktDat are shifted. A null Versanddatum reads as
            // DateTime.MinValue here, so it is not picked for any later von.
            List<StudiumLH> studiumLHFern = studentKurs.StudiumLHs.Where(s => s.Versanddatum.GetValueOrDefault() >= von && !s.verschicktDat.HasValue).ToList();
            List<StudiumLHModul> studiumLHModule = studentKurs.StudiumLHModuls.Where(s => s.Versanddatum.GetValueOrDefault() >= von && !s.verschicktDat.HasValue).ToList();
            // Only assessments without a Bewertung are affected, and graded ones keep their date.
            List<StudiumLZ> lZs = studentKurs.StudiumLZs.Where(s => s.LZDatum.GetValueOrDefault() >= von && !s.Bewertung.HasValue).ToList();
            List<StudiumLZModule> modulLeistungen = studentKurs.StudiumLZModules.Where(s => s.LZDatum.GetValueOrDefault() >= von && !s.Bewertung.HasValue).ToList();

            zahlungen.ForEach(z => z.ZahlDatSoll = z.ZahlDatSoll.GetValueOrDefault().AddMonths(monateUrlaub));
            // Due dates move only while the UseFaelligkeiten setting is on, and only where a due
            // date is set.
            if (this.a1VerwaltungRepository.Settings.UseFaelligkeiten)
            {
                zahlungen.Where(s => s.FaelligkeitDat.HasValue).ToList().ForEach(z => z.FaelligkeitDat = z.FaelligkeitDat.GetValueOrDefault().AddMonths(monateUrlaub));
            }

            modules.ForEach(tM => tM.StartDatum = tM.StartDatum.GetValueOrDefault().AddMonths(monateUrlaub));
            studiumLHFern.ForEach(sV => sV.Versanddatum = sV.Versanddatum.GetValueOrDefault().AddMonths(monateUrlaub));
            studiumLHModule.ForEach(svM => svM.Versanddatum = svM.Versanddatum.GetValueOrDefault().AddMonths(monateUrlaub));

            foreach (StudiumLZ item in lZs)
            {
                // An assessment with no seminar unit link is simply rescheduled. One linked to a
                // seminar unit keeps its date, and the exam registration for that unit is deleted
                // instead.
                if (item.StudiumLZSemEinheit == null)
                {
                    if (item.LZDatum != null)
                    {
                        item.LZDatum = item.LZDatum.GetValueOrDefault().AddMonths(monateUrlaub);
                    }
                }
                else
                {
                    // SingleOrDefault throws if several StudentSeminars share the ID. No match, or
                    // a missing SeminarEinheit, means nothing is deleted for this assessment.
                    StudentSeminar? semEinheit = studentKurs.StudentSeminars.SingleOrDefault(s => s.ID == item.StudiumLZSemEinheit.StudentSeminar);
                    if (semEinheit != null)
                    {
                        if (semEinheit.SeminarEinheit != null)
                        {
                            await tnPruefungsanmeldung.DeletePruefungsAnmeldung(studid, kurskey, null, semEinheit.SeminarEinheit.Value, false, false, sachbearbeiter);
                        }
                    }
                }
            }

            // Module assessments follow the same rule, with StudentSeminarID in place of the
            // seminar unit link.
            foreach (StudiumLZModule item in modulLeistungen)
            {
                if (item.StudentSeminarID == null)
                {
                    if (item.LZDatum != null)
                    {
                        item.LZDatum = item.LZDatum.GetValueOrDefault().AddMonths(monateUrlaub);
                    }
                }
                else
                {
                    StudentSeminar? semEinheit = studentKurs.StudentSeminars.SingleOrDefault(s => s.ID == item.StudentSeminarID.GetValueOrDefault() && item.StudentSeminarID != null);
                    if (semEinheit != null)
                    {
                        if (semEinheit.SeminarEinheit != null)
                        {
                            await tnPruefungsanmeldung.DeletePruefungsAnmeldung(studid, kurskey, null, semEinheit.SeminarEinheit.Value, false, false, sachbearbeiter);
                        }
                    }
                }
            }

            // Writes all shifted dates in one call, with no protocol context and the default
            // ProtokollTyp, handing on the sachbearbeiter.
            await context.SaveChangesAsync(null, default(A1VerwaltungContext.ProtokollTyp), sachbearbeiter);
        }
    }
}
