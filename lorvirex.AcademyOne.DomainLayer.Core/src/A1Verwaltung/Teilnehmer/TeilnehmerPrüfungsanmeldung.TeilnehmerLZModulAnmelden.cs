/*
 * Books a participant onto a seminar unit for an LZ module and records a protocol entry for it.
 * The participant's module row is loaded and the seminar unit is looked up. A confirmed
 * StudentSeminar is built with a nested StudiumSem and, if one was booked, a workshop, and is
 * linked to the module row. A first save writes these records. A second save stores a protocol
 * line describing the booking. The method returns true only when the seminar unit exists and both
 * saves finish without throwing.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Models.Core.Enums;
using Microsoft.EntityFrameworkCore;
using System.Net.Mail;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerPrüfungsanmeldung
    {
        /// <summary>
        /// Single throws when no module row, or more than one, matches the student, course key and
        /// module detail. The catch below turns that into false.
        /// </summary>
        public async Task<Boolean> TeilnehmerLZModulAnmelden(int studid, string kurskey, int modulLZDetailID, int seminarEinheitId, string sachbearbeiter, int? workShopId)
        {
            try
            {
                // One context serves both saves, so the tracked module row and the new booking
                // stay consistent. It is disposed when the method exits.
                using var DB = a1VerwaltungContextFactory.CreateDbContext();

                // Anmeldung für LZ-Modul
                var studiumLZModule = DB.StudiumLZModules.Include(mbox => mbox.ModulLZDetail)
                    .Single(s => s.STUDID == studid && s.KURSKEY == kurskey && s.ModulLZDetailID == modulLZDetailID);

                // Seminar ermitteln
                var semTitel = DB.SeminarEinheits
                    .Where(s => s.SemEinheitID == seminarEinheitId)
                    .Select(a => new { a.DatumVon, a.SeminarTitel, a.Ort.Strasse, a.Ort.PLZ, a.Ort.Ort })
                    .SingleOrDefault();

                // An unknown seminarEinheitId writes nothing and returns false.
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

                    // The module is marked registered, and its LZ date becomes the seminar start
                    // date.
                    studiumLZModule.Angemeldet = true;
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
                    // The new StudentSeminar and its child StudiumSem and workshop are inserted,
                    // and the module row's changes are updated, in this one call.
                    await DB.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.All, sachbearbeiter);

                    // Protokoll: Seminarbeginn
                    var protocolText = $"Anmeldung: {studiumLZModule.ModulLZDetail.Bezeichnung} - {semTitel.SeminarTitel} - {string.Join(" ", semTitel.Strasse, semTitel.PLZ, semTitel.Ort)}";

                    // Starte Anmeldung für LZ_Modul Workshop ?
                    if (workShopId.HasValue)
                    {
                        // The workshop is looked up by SEDID equal to workShopId. If none is
                        // found, the protocol text simply omits the workshop part.
                        var workshopDetails = DB.SeminarEinheitDetails
                            .Where(s => s.SEDID == workShopId.Value)
                            .Select(x => new { x.Von, x.Bis, x.Titel })
                            .SingleOrDefault();
                        if (workshopDetails is not null)
                        {
                            // A missing Von or Bis is printed as its type's default value. The
                            // result reads like "Anmeldung: Modul - Titel - Strasse PLZ Ort
                            // Workshop: T | [von - bis]".
                            protocolText += $" Workshop: {workshopDetails.Titel} | [{workshopDetails.Von.GetValueOrDefault()} - {workshopDetails.Bis.GetValueOrDefault()}]";
                        }
                    }

                    // A single protocol entry is written, stamped with the current local time and
                    // tagged as a newly registered seminar participant.
                    List<(int studid, string kurskey, DateTime datum, ProtokollArt art, string person, string schlagwort, string text)> new_protokoll = new()
                    {
                        (studid, kurskey, DateTime.Now,
                        ProtokollArt.SEMINAR_TEILNEHMER_ANGEMELDET, sachbearbeiter,
                        "NEU EINTRAG",
                        protocolText)
                    };
                    // If this second save throws, the booking from the first save is already
                    // stored, yet the method returns false.
                    await DB.SaveChangesAsync(new_protokoll);

                    return true;
                }
                return false;
            }
            catch
            {
                // Every exception, including lookup failures, reaches callers only as false.
                return false;
            }
        }
    }
}
