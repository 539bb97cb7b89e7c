/*
 * Provides two participant operations on separate database contexts. One merges the push
 * definitions that match an active flag with a participant's stored push settings. The other logs
 * an online-campus activity for a participant's course into the protocol database, optionally
 * throttled to one entry per six hours.
 */
using Ical.Net;
using Ical.Net.CalendarComponents;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
    {
        /// <summary>
        /// Returns every stored setting of the participant that has a push id. Each push with no
        /// setting gets a new item holding only PushId and Studid. Settings whose push is not in
        /// the filtered list are still returned.
        /// </summary>
        public async Task<List<TeilnehmerPushItem>> getTeilnehmerPushs(int studid, bool isPushActive)
        {
            using var context = this.a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            var res = await context.Pushs.Where(p => p.Active == isPushActive)
                .Select(p => new PushItemViewModel()
                {
                    PushId = p.PushId,
                    PushName = p.Name
                }).ToListAsync();
            // The result is a materialized list, so the ForEach below can append to it.
            var tnPushSettings = context.PushSettings.Where(ps => ps.Studid == studid && ps.PushId.HasValue).Select(ps => new TeilnehmerPushItem()
            {
                ActiveDate = ps.ActiveDate,
                PushId = ps.PushId.Value,
                PushSettingId = ps.PushsettingId,
                Studid = studid,
                TeilnehmerSettingActive = ps.Active ?? false
            }).ToList();
            res.ForEach(p =>
            {
                // If a participant has several settings for the same push, only the first one
                // found gets its Bezeichnung set.
                var item = tnPushSettings.Where(tp => tp.PushId == p.PushId).FirstOrDefault();
                if (item == null)
                {
                    // Placeholder for a push the participant has no setting for. Its fields other
                    // than the two ids keep their defaults.
                    var newItem = new TeilnehmerPushItem()
                    {
                        PushId = p.PushId,
                        Studid = studid
                    };
                    tnPushSettings.Add(newItem);
                }
                else
                {
                    item.Bezeichnung = p.PushName;
                }
            });
            return tnPushSettings;
        }

        public async Task setCampusActive(int studid, string kurskey,string sessionId,bool noTimeSpan = true)
        {
            using var protokollContext = a1ProtokollContextFactory.CreateDbContext();
            using var context = this.a1VerwaltungContextFactory.CreateDbContext();
            // Gets the study programme key and area from the course's navigation chain. The result
            // is null if the participant is not enrolled in the course.
            var d = context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(s => new
            {
                STUDID = s.STUDID,
                KURSKEY = s.KURSKEY,
                STUDGANGKEY = s.KURSKEYNavigation.STUDGANGKEY,
                Bereich = s.KURSKEYNavigation.STUDGANGKEYNavigation.Bereich
            }).FirstOrDefault();
            // An activity for the same participant and course newer than this time suppresses a
            // new entry unless noTimeSpan is true. For example, an entry made five hours ago
            // blocks one, while an entry made seven hours ago does not.
            var referenzTime = DateTime.Now.AddHours(-6);
            if ((noTimeSpan || !protokollContext.OnlineCampusActivity.Any(a => a.Studid == studid && a.Kurskey == kurskey && a.TimeStamp > referenzTime)) &&  d != null)
            {
                OnlineCampusActivity onlineCampusActivity= new OnlineCampusActivity() { ActivityId = Guid.NewGuid() };
                onlineCampusActivity.Bereich = d.Bereich;
                onlineCampusActivity.Kurskey = d.KURSKEY;
                onlineCampusActivity.SessionId = sessionId;
                onlineCampusActivity.StudgangKey = d.STUDGANGKEY;
                onlineCampusActivity.Studid = d.STUDID;
                onlineCampusActivity.TimeStamp = DateTime.Now;
                protokollContext.OnlineCampusActivity.Add(onlineCampusActivity);
            }

            // Runs even when nothing was added, in which case no rows are written.
            await protokollContext.SaveChangesAsync();
        }
    }
}
