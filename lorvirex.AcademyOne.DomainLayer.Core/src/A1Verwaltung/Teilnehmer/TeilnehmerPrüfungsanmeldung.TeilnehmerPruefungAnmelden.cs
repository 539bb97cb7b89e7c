/*
 * Registers a participant for an exam unit. It looks up the participant's StudiumLZModule row and
 * accepts the unit only if its id matches a detail of a seminar type with SAVID "PRÜFUNG". It then
 * reads price and remarks, may queue the exam fee, and marks the newest open exam attempt as
 * registered. Saving happens in three steps: the StudiumSem registration, then the attempt and
 * module flags, then a protocol entry. It returns true only after all three saves; a non-exam
 * unit, no open attempt or any exception yields false.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Models.Core.Enums;
using Microsoft.EntityFrameworkCore;
using System.Net.Mail;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerPrüfungsanmeldung
    {
        // Prüft ob Prüfungsgebühr bezahlt sein muss, hat die Bezahlung stattgefunden, fehlen erforderliche Angaben
        public async Task<Boolean> TeilnehmerPruefungAnmelden(int studid, string kurskey, int seminarEinheitId,
                                                              int? workshopId, int? modulLZDetailID, bool addPruefungsGebuehr, string? sachbearbeiter,
                                                              bool sendAutoMail = true)
        {
            // Any exception ends in the catch below, including SingleOrDefault finding several
            // module rows or a failing save. Saves that already went through are not undone.
            try
            {
                // Ermittle Prüfungsgebühr Teilnahme ja/nein
                var prüfSEDID = 0;
                // Stays 0.0 when the unit has no detail with the matching SEDID.
                var prüfPreis = 0.0;
                var prüfBemerkung = "";
                var prüfBemerkungPLZ = "";
                var prüfModulBezeichnung = "";
                StudiumLZModule? prüfInformation = null;

                using (a1VerwaltungContextFactory.CreateDbContext())
                {
                    // The query runs on a second context, not on the one opened in the using
                    // block, and that second context is never disposed. Because of this,
                    // prüfInformation is attached to the context that later saves the exam before
                    // Angemeldet is set on it.
                    prüfInformation = a1VerwaltungContextFactory.CreateDbContext().StudiumLZModules
                            .Where(wbox => wbox.STUDID == studid & wbox.KURSKEY == kurskey & wbox.ModulLZDetailID == modulLZDetailID)
                            .Include(wbox => wbox.ModulLZDetail)
                            .SingleOrDefault();

                    // The module name stays empty when no row or no detail is loaded, and the
                    // protocol text below then shows an empty name.
                    if (prüfInformation != null)
                    {
                        modulLZDetailID = prüfInformation.ModulLZDetailID;
                        if (prüfInformation.ModulLZDetail != null)
                            prüfModulBezeichnung = prüfInformation.ModulLZDetail.Bezeichnung;
                    }
                }
                // check -> w/SEDID | prüfung
                using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {
                    // Loads the details of every seminar type whose SAVID is PRÜFUNG, to test
                    // whether the given unit id is one of them.
                    var SeminareType = context.SeminarEarten
                                .Include(x => x.SeminarEinheitDetails)
                                .Where(x => x.SAVID == "PRÜFUNG")
                                .SelectMany(x => x.SeminarEinheitDetails)
                                .ToList();
                    // get first seminara with types
                    var HasFirstSEDType = SeminareType.Select(h => h.SEDID)
                        .ToList();
                    // A fresh SeminarEinheitDetail has SEDID 0, which marks "no match".
                    // seminarEinheitId is compared against SEDID values, and on a match such as
                    // 17, checkforSEDType and prüfSEDID both take that id.
                    var checkforSEDType = new SeminarEinheitDetail();
                    foreach (var t in HasFirstSEDType.Where(t => seminarEinheitId == t))
                    {
                        checkforSEDType = SeminareType.First(h => h.SEDID == t);
                        prüfSEDID = seminarEinheitId;
                    }

                    // seminarEinheitId is a non-nullable int, so the null test is never true. The
                    // block runs only after a match above, and any other unit returns false.
                    if (checkforSEDType.SEDID != 0 || seminarEinheitId == null)
                    {
                        { // Prüfung?
                            // The same id is then used as SemEinheitID to load the unit together
                            // with its place and details.
                            var prueInfos = context.SeminarEinheits
                                .Include(ps => ps.Ort)
                                .Include(ps => ps.SeminarEinheitDetails)
                                .Where(x => x.SemEinheitID == seminarEinheitId)
                                .FirstOrDefault();
                            if (prueInfos != null)
                            {
                                // If several details share prüfSEDID, the last price read is kept.
                                if (prueInfos.SeminarEinheitDetails != null)
                                    foreach (var pp in prueInfos.SeminarEinheitDetails
                                             .Where(x => x.SEDID == prüfSEDID)
                                             .Select(p => p.Preis))
                                    {
                                        prüfPreis = pp;
                                    }

                                prüfBemerkung = prueInfos.SemPraBemerkung;
                                if (prueInfos.Ort != null)
                                    prüfBemerkungPLZ = prueInfos.Ort.PLZ;
                            }

                            // Anmeldung für eine Prüfung oder ein Seminar

                            // Prüfungsgebühr dem Kunden berechnen
                            if (addPruefungsGebuehr)
                            {
                                // The fee is added before it is known whether an open exam attempt
                                // exists. If none is found, the method returns false and does not save
                                // this context.
                                context.AddWarenkorb(studid, kurskey, "PRÜF", prüfPreis, 1, sachbearbeiter,
                                    "AnmeldungPrüfung", prüfBemerkung, "", false, false, prüfBemerkungPLZ);
                            }

                            // Guckt ob im Studium ein offener (erstmaliger) Prüpfungsversuch available ist 
                            var hasExam = (from t in context.StudiumPruefs
                                           where t.PruefKurs == 0 & t.PruefSEDID == null & t.STUDID == studid & t.KURSKEY == kurskey
                                           orderby t.PruefUmlaufzaehler descending
                                           select new { f = t.PruefID, t.PruefUmlaufzaehler }
                                ).Take(1).SingleOrDefault();

                            // Prüfung gibt her --> einen 1. offenen Versuch gibt -> Anmelden
                            if (hasExam != null)
                            {
                                // hasExam is the attempt with the highest PruefUmlaufzaehler among
                                // rows with PruefKurs 0 and no PruefSEDID. It is reloaded here as
                                // a tracked entity so that the flags set below are saved.
                                var studiumPruef = context.StudiumPruefs
                                    .Single(p => p.PruefID == hasExam.f
                                                 && p.PruefKurs == 0);

                                // Anmelden
                                var anmeldungPruef = new StudiumSem
                                {
                                    SAVID = "PRÜFUNG",
                                    STUDID = studid,
                                    KURSKEY = kurskey,
                                    bestaetigt = false,
                                    SEDID = prüfSEDID,
                                };
                                context.StudiumSems.Add(anmeldungPruef);
                                // This first save uses the overload that takes a protocol context,
                                // protocol type ALL and the clerk name.
                                await context.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.ALL, sachbearbeiter);

                                // Prüfung stimmt in der Gebühr 
                                if (prüfSEDID != null)
                                    studiumPruef.PruefSEDID = prüfSEDID;

                                // Prüfung wurde angemeldet 
                                studiumPruef.PruefAngemeldet = true;
                                // The attempt now carries the exam's SEDID, which is never 0 on
                                // this path, so the hasExam query no longer finds it for a later
                                // registration.
                                context.StudiumPruefs.Update(studiumPruef);

                                // Gab es ein Modul?
                                if (modulLZDetailID != null)
                                    if (prüfInformation != null)
                                        context.StudiumLZModules.Attach(prüfInformation).Entity.Angemeldet = true;

                                // The second save stores the attempt fields and, when a module row
                                // was loaded, its Angemeldet flag.
                                await context.SaveChangesAsync();

                                // Protokoll: Prüfung angemeldet
                                var mailInformation = string.Empty;
                                if (sendAutoMail)
                                {
                                    mailInformation = "Automail gesendet: nein.";
                                }

                                // Builds one protocol entry with type PRUEFUNG_BUCHUNG_ENTGEGEN,
                                // keyword NEU EINTRAG and the module name; the overload that takes
                                // such tuples writes it.
                                var new_protokoll = new List<(int studid, string kurskey, DateTime datum, ProtokollArt art, string person, string schlagwort, string text)>
                                {
                                    (studid, kurskey, DateTime.Now,
                                    ProtokollArt.PRUEFUNG_BUCHUNG_ENTGEGEN, sachbearbeiter,
                                    "NEU EINTRAG", $"Prüfung angemeldet für: {prüfModulBezeichnung}. {mailInformation}")
                                };
                                await context.SaveChangesAsync(new_protokoll);

                                // This is the only path that returns true.
                                return true;
                            }    
                        }
                    }
                    else
                    {
                        return false;
                    }
               }
            }
            catch
            {
                return false;
            }

            // Reached when the unit is an exam but no open first attempt exists: no exam was
            // registered.
            return false;
        }
    }
}
