/*
 * Builds an attendance overview for one seminar unit by reading its participants and its header
 * data through a single short-lived database context. The participant list and the unit's start
 * date, lecturer surname and title come from four separate queries that run one after another, and
 * their results are copied into one view model.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query.SqlExpressions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnahmeuebersicht;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public class TeilnehmerTeilnahmeUebersicht
    {
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        private readonly VerwaltungRepository a1VerwaltungRepository;
        private readonly TeilnehmerLernziele teilnehmerLernziele;

        public TeilnehmerTeilnahmeUebersicht(IDbContextFactory<A1VerwaltungContext> verwaltungFactory, TeilnehmerLernziele teilnehmerLernziele, VerwaltungRepository verwaltungRepository)
        {
            this.a1VerwaltungContextFactory = verwaltungFactory;
            this.a1VerwaltungRepository = verwaltungRepository;
            this.teilnehmerLernziele = teilnehmerLernziele;
        }
        public async Task<TeilnahmeUebersichtViewModel> GetTeilnehmerTeilnahmeUebersicht(int seminarEinheitId)
        {
            var teilnahmeUebersicht = new TeilnahmeUebersichtViewModel();
            // A new context is created for each call and disposed only after all four awaited
            // queries have finished.
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // All results are projected into view models and nothing is saved, so tracking is
                // switched off for the whole context.
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                // A null NurUnterlagen counts as false, so only rows with it explicitly true are
                // dropped, along with rows whose course status is "k". The list is sorted by
                // surname.
                teilnahmeUebersicht.TeilnehmerListe = await context.StudentSeminars
                    .Where(s => s.SeminarEinheitNavigation.SemEinheitID == seminarEinheitId)
                    .Where(s => (s.NurUnterlagen ?? false) == false)
                    .Where(s => s.StudentKur.StatusID != "k")
                    .Select(s => new BaseTeilnehmer()
                    {
                        Studid = s.STUDID,
                        KursKey = s.KURSKEY,
                        Nachname = s.StudentKur.STUD.PIDNavigation.Nachname
                    })
                    .OrderBy(s => s.Nachname)
                    .ToListAsync();
                // If no unit has this id, each of these three queries returns the default value
                // instead of throwing.
                teilnahmeUebersicht.SeminarDatum = await context.SeminarEinheits
                    .Where(s => s.SemEinheitID == seminarEinheitId)
                    .Select(s => s.DatumVon)
                    .FirstOrDefaultAsync();
                teilnahmeUebersicht.DozentName = await context.SeminarEinheits
                    .Where(s => s.SemEinheitID == seminarEinheitId)
                    .Select(s => s.Dozent.Nachname)
                    .FirstOrDefaultAsync();
                teilnahmeUebersicht.SeminarTitel = await context.SeminarEinheits
                    .Where(s => s.SemEinheitID == seminarEinheitId)
                    .Select(s => s.SeminarTitel)
                    .FirstOrDefaultAsync();
                return teilnahmeUebersicht;
            }
        }
    }
}
