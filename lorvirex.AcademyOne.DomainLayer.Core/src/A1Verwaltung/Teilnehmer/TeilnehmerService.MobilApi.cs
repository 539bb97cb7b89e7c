/*
 * Builds the module list for the mobile API by opening a short-lived context per call and letting
 * the database project only each module's name and key.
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
        /// Returns every row of TeilnehmerModuls as label/key pairs, unfiltered; an empty table
        /// yields an empty list.
        /// </summary>
        public async Task<List<TeilnehmerModulBaseViewModel>> getTeilnehmerModulsForMobilApi()
        {
            // The context is disposed when the method returns, so the query must finish with
            // ToListAsync before then.
            using var context = this.a1VerwaltungContextFactory.CreateDbContext();
            // Rows are only read and mapped, so change tracking is turned off.
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // The projection is translated to SQL, so only MODULBEZ and MODULKEY are read.
            var res = await context.TeilnehmerModuls.Select(p => new TeilnehmerModulBaseViewModel()
            {
                Bezeichnung = p.MODULBEZ,
                Modulkey = p.MODULKEY
            }).ToListAsync();
            return res;
        }

    }
}
