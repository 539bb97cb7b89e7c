/*
 * Deletes one participant module booking after checking that none of its learning goals or events
 * has been used, writes a log entry, then resynchronizes the participant with the module contents.
 * A context is created from the factory, the module is loaded with its learning-goal and seminar
 * rows, and the module's name, code and version are read for the log text. Removal and saving
 * happen only if every check passes. Failures are returned in the result rather than thrown.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

#endregion Using Directives

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerModulBuchung
    {
        public async Task<TeilnehmerSynchronizationResult> RemoveTeilnehmerModul(int studid, string kursKey, TeilnehmerModulBaseViewModel teilnehmerModul)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            var result = new TeilnehmerSynchronizationResult();
            result.Studid = studid;
            result.KursKey = kursKey;
            try
            {
                // AsSplitQuery loads both collections in separate queries. SingleOrDefaultAsync
                // throws if several rows share the id, and the catch below turns that into
                // result.Exception.
                var tnModul = await a1VerwaltungContext.TeilnehmerModules.AsSplitQuery().Include(s => s.StudiumLZModules).Include(s => s.StudiumSems).SingleOrDefaultAsync(s => s.TeilnehmerModulID == teilnehmerModul.TeilnehmerModulId);
                if (tnModul == null)
                    result.Exception = new Exception("Das Teilnehmermodul konnte nicht gefunden werden");
                else
                {
                    // The version, when present, is formatted with one decimal place, such as
                    // "Version: 1.0". Otherwise it is an empty string.
                    var modul = a1VerwaltungContext.Moduls.Where(s => s.IDModul == tnModul.ModulID).Select(x => new { x.ModulName, x.ModulCode, Version = x.ModulVersionVersionModul != null ? "Version: " + x.ModulVersionVersionModul.Version.ToString("0.0") : string.Empty }).SingleOrDefault();
                    // Only the first matching condition sets the message. A graded or passed goal
                    // therefore wins over a submitted one, which wins over a booked one.
                    if (modul == null)
                        result.Exception = new Exception("Das Modul konnte nicht gefunden werden");
                    else if (tnModul.StudiumLZModules != null && tnModul.StudiumLZModules.Any(a => a.Bestanden || a.Bewertung.HasValue))
                        result.Exception = new Exception("Es wurde mindestens ein Lernziel bestanden.");
                    else if (tnModul.StudiumLZModules != null && tnModul.StudiumLZModules.Any(a => a.EinreichungDatum.HasValue || a.EingangDatum.HasValue))
                        result.Exception = new Exception("Es wurde mindestens ein Lernziel bearbeitet.");
                    else if (tnModul.StudiumLZModules != null && tnModul.StudiumLZModules.Any(a => a.StudentSeminarID.HasValue))
                        result.Exception = new Exception("Es wurde mindestens ein Lernziel gebucht.");
                    else if (tnModul.StudiumSems != null && tnModul.StudiumSems.Any(a => a.StudentSeminarID.HasValue))
                        result.Exception = new Exception("Es wurde mindestens eine Veranstaltung gebucht.");
                    else
                        result.Exception = null;

                    if (result.Exception == null)
                    {
                        result.Success = true;
                        // Child rows are removed along with the module itself, and all three
                        // removals are saved together in one call.
                        a1VerwaltungContext.StudiumLZModules.RemoveRange(tnModul.StudiumLZModules);
                        a1VerwaltungContext.StudiumSems.RemoveRange(tnModul.StudiumSems);
                        a1VerwaltungContext.TeilnehmerModules.Remove(tnModul);
                        // The log text joins name, code and version with " | " and drops empty
                        // parts, for example "Name | Code | Version: 1.0".
                        await a1VerwaltungContext.SaveChangesAsync(new List<ValueTuple<int, string, DateTime, ProtokollArt, string, string, string>>()
                        {
                            new ValueTuple<int, string, DateTime, ProtokollArt, string, string, string>(studid, kursKey, DateTime.Now, ProtokollArt.WWWTeilnehmerwebAnpassungManuellesLoeschenVonModulen, "Online-Campus", modul.ModulName + (!string.IsNullOrWhiteSpace(modul.ModulCode) ? " | " + modul.ModulCode : string.Empty) + (!string.IsNullOrWhiteSpace(modul.Version) ? " | " + modul.Version : string.Empty), "GELÖSCHT")
                        });
                        // The synchronizer's result replaces the one built here, so its values are
                        // what the caller receives.
                        result = await teilnehmerSynchronizer.SynchronizeTeilnehmerWithModulInhalten(studid, kursKey, "Online-Campus");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are stored and not rethrown. Success keeps whatever value it had when
                // the exception occurred.
                result.Exception = ex;
            }
            return result;
        }
    }
}
