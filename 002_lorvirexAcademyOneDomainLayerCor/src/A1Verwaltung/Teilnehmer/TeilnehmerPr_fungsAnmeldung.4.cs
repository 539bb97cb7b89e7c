using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Models.Core.Enums;
using Microsoft.EntityFrameworkCore;
using System.Net.Mail;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerPrüfungsanmeldung
    {
        /// <summary>
        /// The method returns true only after the seminar booking and its log entry are both saved.
        /// An unknown seminar unit returns false. Any exception is swallowed and returned as false,
        /// including the one from Single when the module row is missing or duplicated.
        /// </summary>
        public async Task<Boolean> TeilnehmerLZModulAnmelden(int studid, string kurskey, int modulLZDetailID, int seminarEinheitId, string sachbearbeiter, int? workShopId)
        {
            try
            {
                using var DB = a1VerwaltungContextFactory.CreateDbContext();

                // Anmeldung für LZ-Modul
                var studiumLZModule = DB.StudiumLZModules.Include(mbox => mbox.ModulLZDetail)
                    .Single(s => s.STUDID == studid && s.KURSKEY == kurskey && s.ModulLZDetailID == modulLZDetailID);

                // Seminar ermitteln
                var semTitel = DB.SeminarEinheits
                    .Where(s => s.SemEinheitID == seminarEinheitId)
                    .Select(a => new { a.DatumVon, a.SeminarTitel, a.Ort.Strasse, a.Ort.PLZ, a.Ort.Ort })
                    .SingleOrDefault();

                if (semTitel is not null)
                {
                    var newStudentSeminar = new StudentSeminar
                    {
                        // set defaults
                        Aktuell = true,
                        bestaetigt = true,
                        DatumBestaetigt = DateTime.Today,
                        SeminarEinheit = seminarEinheitId,
                        STUDID = studid,
                        KURSKEY = kurskey,
                        teilgenommen = false
                    };

                    // Pflichtseminar bestätigen
                    newStudentSeminar.StudiumSems.Add(
                        new StudiumSem
                        {
                            abgesagt = false,
                            bestaetigt = true,
                            STUDID = studid,
                            KURSKEY = kurskey
                        });

                    studiumLZModule.Angemeldet = true;
                    // The module date takes the seminar start, so a later registration replaces
                    // both the date and the linked StudentSeminar.
                    studiumLZModule.LZDatum = semTitel.DatumVon;
                    // für den Fall, dass es schon ein angemeldetes Pflichtseminar gab
                    studiumLZModule.StudentSeminar = newStudentSeminar;

                    // Wurde ein Workshop gebucht?
                    if (workShopId.HasValue)
                    {
                        // WS bestätigen
                        newStudentSeminar.TeilnehmerWorkshops.Add(
                            new TeilnehmerWorkshop
                            {
                                WorkshopID = workShopId.Value,
                                Teilgenommen = false
                            });
                    }

                    // Starte Anmeldung für LZ_Modul
                    DB.StudentSeminars.Add(newStudentSeminar);
                    // This first save must come before the protocol entry, so that the
                    // StudentSeminar, its StudiumSem, the optional workshop and the module flags
                    // are stored under the given sachbearbeiter.
                    await DB.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.ALL, sachbearbeiter);

                    // Protokoll: Seminarbeginn
                    var protocolText = $"Anmeldung: {studiumLZModule.ModulLZDetail.Bezeichnung} - {semTitel.SeminarTitel} - {string.Join(" ", semTitel.Strasse, semTitel.PLZ, semTitel.Ort)}";

                    // Starte Anmeldung für LZ_Modul Workshop ?
                    if (workShopId.HasValue)
                    {
                        // This looks up the workshop by SEDID to use its title and times in the
                        // log text. If the row is missing, the log simply omits the workshop part;
                        // the booking itself is already saved.
                        var workshopDetails = DB.SeminarEinheitDetails
                            .Where(s => s.SEDID == workShopId.Value)
                            .Select(x => new { x.Von, x.Bis, x.Titel })
                            .SingleOrDefault();
                        if (workshopDetails is not null)
                        {
                            // Von and Bis fall back to DateTime's default value when null, so a
                            // missing time prints as the minimum date rather than failing.
                            protocolText += $" Workshop: {workshopDetails.Titel} | [{workshopDetails.Von.GetValueOrDefault()} - {workshopDetails.Bis.GetValueOrDefault()}]";
                        }
                    }

                    List<(int studid, string kurskey, DateTime datum, ProtokollArt art, string person, string schlagwort, string text)> new_protokoll = new()
                    {
                        (studid, kurskey, DateTime.Now,
                        ProtokollArt.SEMINAR_TEILNEHMER_ANGEMELDET, sachbearbeiter,
                        "NEU EINTRAG",
                        protocolText)
                    };
                    // This is a second save that only writes the log entry. If it throws, the
                    // registration saved above stays in place, yet the method returns false.
                    await DB.SaveChangesAsync(new_protokoll);

                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        // Prüft ob Prüfungsgebühr bezahlt sein muss, hat die Bezahlung stattgefunden, fehlen erforderliche Angaben
        public async Task<Boolean> TeilnehmerPruefungAnmelden(int studid, string kurskey, int seminarEinheitId,
                                                              int? workshopId, int? modulLZDetailID, bool addPruefungsGebuehr, string? sachbearbeiter,
                                                              bool sendAutoMail = true)
        {
            try
            {
                // Ermittle Prüfungsgebühr Teilnahme ja/nein
                var prüfSEDID = 0;
                var prüfPreis = 0.0;
                var prüfBemerkung = "";
                var prüfBemerkungPLZ = "";
                var prüfModulBezeichnung = "";
                StudiumLZModule? prüfInformation = null;

                using (a1VerwaltungContextFactory.CreateDbContext())
                {
                    // The query runs on a second context, not on the one opened in the using
                    // block, and that second context is never disposed. Because of this,
                    // prüfInformation is not tracked by the context that later saves the exam.
                    // Setting Angemeldet on it is therefore not written by that save.
                    prüfInformation = a1VerwaltungContextFactory.CreateDbContext().StudiumLZModules
                            .Where(wbox => wbox.STUDID == studid & wbox.KURSKEY == kurskey & wbox.ModulLZDetailID == modulLZDetailID)
                            .Include(wbox => wbox.ModulLZDetail)
                            .SingleOrDefault();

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
                    // This collects every detail row of the exam seminar type. Their SEDIDs are
                    // the only seminarEinheitId values that are accepted as exam registrations.
                    var SeminareType = context.SeminarEarten
                                .Include(x => x.SeminarEinheitDetails)
                                .Where(x => x.SAVID == "PRÜFUNG")
                                .SelectMany(x => x.SeminarEinheitDetails)
                                .ToList();
                    // get first seminara with types
                    var HasFirstSEDType = SeminareType.Select(h => h.SEDID)
                        .ToList();
                    // This starts as an empty instance with SEDID 0, so a non-matching id falls
                    // through to the else branch. If several rows share the id, the loop keeps the
                    // last match.
                    var checkforSEDType = new SeminarEinheitDetail();
                    foreach (var t in HasFirstSEDType.Where(t => seminarEinheitId == t))
                    {
                        checkforSEDType = SeminareType.First(h => h.SEDID == t);
                        prüfSEDID = seminarEinheitId;
                    }

                    // The exam branch runs only when seminarEinheitId matches the SEDID of a
                    // SeminarEinheitDetail under a SeminarEart with SAVID "PRÜFUNG". For any other
                    // id the method returns false before touching the basket or the exam records.
                    if (checkforSEDType.SEDID != 0 || seminarEinheitId == null)
                    {
                        { // Prüfung?
                            var prueInfos = context.SeminarEinheits
                                .Include(ps => ps.Ort)
                                .Include(ps => ps.SeminarEinheitDetails)
                                .Where(x => x.SemEinheitID == seminarEinheitId)
                                .FirstOrDefault();
                            if (prueInfos != null)
                            {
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
                                // exists. If none is found, the basket entry still stays and the
                                // method returns true.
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
                                // The row is loaded again by PruefID so that this context tracks
                                // it before the exam SEDID and Angemeldet flag are set.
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
                                // The StudiumSem is saved with the protocol context before the
                                // StudiumPruef update. A failure after this point leaves the
                                // seminar row in place without the exam being marked.
                                await context.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.ALL, sachbearbeiter);

                                // Prüfung stimmt in der Gebühr 
                                if (prüfSEDID != null)
                                    studiumPruef.PruefSEDID = prüfSEDID;

                                // Prüfung wurde angemeldet 
                                studiumPruef.PruefAngemeldet = true;
                                context.StudiumPruefs.Update(studiumPruef);

                                // Gab es ein Modul?
                                if (modulLZDetailID != null)
                                    if (prüfInformation != null)
                                        prüfInformation.Angemeldet = true;

                                await context.SaveChangesAsync();

                                // Protokoll: Prüfung angemeldet
                                var mailInformation = string.Empty;
                                // The mail note is only added when sendAutoMail is true. Otherwise
                                // the text ends after the module name.
                                if (sendAutoMail)
                                {
                                    mailInformation = "Automail gesendet: nein.";
                                }

                                var new_protokoll = new List<(int studid, string kurskey, DateTime datum, ProtokollArt art, string person, string schlagwort, string text)>
                                {
                                    (studid, kurskey, DateTime.Now,
                                    ProtokollArt.PRUEFUNG_BUCHUNG_ENTGEGEN, sachbearbeiter,
                                    "NEU EINTRAG", $"Prüfung angemeldet für: {prüfModulBezeichnung}. {mailInformation}")
                                };
                                await context.SaveChangesAsync(new_protokoll);

                                // This returns true only when an open attempt was registered.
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

            // This is also reached when the unit is an exam but no open first attempt exists, so
            // true does not mean an exam was booked.
            return true;
        }
    }
}
