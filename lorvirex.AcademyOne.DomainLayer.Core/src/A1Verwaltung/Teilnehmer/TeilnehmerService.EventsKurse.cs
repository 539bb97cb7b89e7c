/*
 * Builds a participant's event timeline and course list. GetEventsOfTeilnehmer awaits four sources
 * one after another: payment reminders, data-log entries, sent platform mails and stored
 * documents. It merges them into one list sorted newest first. GetKurseAsList returns the
 * participant's enrolments, split into current or finished ones by their end date and ordered by
 * registration date.
 */
using System;
using System.Collections.Generic;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Settings;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
    {
        public async Task<List<TeilnehmerEvent>> GetEventsOfTeilnehmer(int studid)
        {
            var da = await this.teilnehmerRepository.GetZahlungserinnerungenVonTeilnehmer(studid);
            var dataLogDa = await this.changelogRepository.GetFullDataLoggingTimeLineForTeilnehmer(studid);
            // Each sent platform mail becomes an event with fixed text and the platform as its
            // user, dated by its creation time.
            var mails = (await this.changelogRepository.GetFortbildungsPlattformSentMails(studid)).Select(x => new TeilnehmerEvent()
            {
                EventDate = x.ERSTELLUNG,
                EventText = "Fortbildungsplattform-Mail wurde versendet.",
                EventUser = "Fortbildungsplattform"
            });
            var eventslist = new List<TeilnehmerEvent>();
            eventslist.AddRange(da);
            eventslist.AddRange(dataLogDa);
            eventslist.AddRange(mails);
            // Documents are read untracked and labelled with their ID, state and type.
            var document = await a1VerwaltungContextFactory.CreateDbContext()
                .Dokuments.AsNoTracking()
                .Where(x => x.Student.STUDID == studid)
                .Select(x => new TeilnehmerEvent()
                {
                    EventDate = (DateTime) x.ERSTELLUNG,
                    EventText = $"Beleg Nr.: {x.DocId}. Status: {x.DocumentState}.",
                    EventUser = "Beleg "+ x.DocType
                }).ToListAsync();
            
            eventslist.AddRange(document);

            // Sorting happens only after all four sources are merged, so events of different kinds
            // interleave by date.
            return eventslist.OrderByDescending(x => x.EventDate).ToList();


        }


        public async Task<List<KursBaseViewModel>> GetKurseAsList(int studid,  bool aktive)
        {
            var context = await a1VerwaltungContextFactory.CreateDbContextAsync();
                    
            var query = context.StudentKurs.AsQueryable()
                .Where(x => x.STUDID == studid);
                    

            // Active means no end date or an end of today or later. Inactive means an end before
            // today, so an enrolment with no Ende appears only in the active list. An Ende of
            // today counts as active and one of yesterday as inactive.
            if (aktive)
                query = query
                    .Where(x => x.Ende == null || x.Ende >= DateTime.Now.Date);
            else
                query = query
                    .Where(x => x.Ende < DateTime.Now.Date);

            // Bis comes from the course's own end date, not from the enrolment's Ende used in the
            // filter. Ueberschreibung becomes a flag set whenever an override text is present.
            return await query
                    .OrderBy(x => x.Anmeldedatum)
                    .Select(x => new KursBaseViewModel
                        {
                            Kurs = x.KURSKEYNavigation.KURSKEY,
                            Bezeichnung = x.KURSKEYNavigation.STUDGANGKEYNavigation.Bezeichnung,
                            Vom = x.Anmeldedatum,
                            Bis = x.KURSKEYNavigation.Ende,
                            Ueberschreibung = !String.IsNullOrEmpty(x.Ueberschreibung),
                            UeberschreibungText = x.Ueberschreibung,
                            UeberschreibungIntern = x.UeberschreibungIntern,
                            Status = x.StatusItem.STATUSDESC,
                            BuchungFrist = x.KURSKEYNavigation.Buchungsfrist,
                           
                            
                        }
                    )
                    .ToListAsync();
        }
    }
}
