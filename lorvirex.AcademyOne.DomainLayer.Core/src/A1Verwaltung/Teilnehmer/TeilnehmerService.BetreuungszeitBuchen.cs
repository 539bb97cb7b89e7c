/*
 * Reads one participant's booking for one course and turns it into data for booking support
 * periods. The private helper returns a tuple with the course program's time-limit settings and
 * the booking's support dates. The public method builds the booking view model and its list of
 * extension options. Each query opens its own context from the factory, and both methods read
 * limits from the repository settings.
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
        /// <summary>
        /// Runs one projected query over the booking joined to its course program. SingleAsync
        /// throws when no row, or more than one, matches studid and kursKey. A null
        /// BefristetBuchbar counts as false, and that flag also picks which maximum-months setting
        /// fills anzahlMonate.
        /// </summary>
        private async Task<(bool befristetBuchbar, int? anmeldeFrist, bool usebetreuungszeitraum, DateTime? betrungszeitraumVon, DateTime? betreuungszeitraumBis, int? anzahlMonate)> GetAnmeldungBefristetDataOfStudent(int studid, string kursKey)
        {
            // The using declaration disposes the context when the method returns, after the
            // awaited query has finished.
            using var a1VerwaltungContext =  a1VerwaltungContextFactory.CreateDbContext();
            // No-tracking fits here because the rows are only read and projected, never changed or
            // saved.
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            
            // (befristetBuchbar, anmeldeFrist, useBetreung,betreuungszeitraumVon,betreuungszeitraumBis, dauerMonate)
           var result= await a1VerwaltungContext.StudentKurs.Where(s=>s.STUDID == studid && s.KURSKEY == kursKey).Select(s => new
            {
                befristetBuchbar = s.KURSKEYNavigation.STUDGANGKEYNavigation.BefristetBuchbar ??false,
                anmeldeFrist = s.KURSKEYNavigation.STUDGANGKEYNavigation.Anmeldefrist,
                usebetreuungszeitraum = s.KURSKEYNavigation.STUDGANGKEYNavigation.UseBetreuungszeitraum,
                betrungszeitraumVon = s.BetreuungBeginn,
                betreuungszeitraumBis = s.BetreuungEnde,
                anzahlMonate = (s.KURSKEYNavigation.STUDGANGKEYNavigation.BefristetBuchbar?? false) ?
                    verwaltungRepository.Settings.MaxFristMonateAnmeldungBefristetesSeminar : verwaltungRepository.Settings.MaxFristMonateAnmeldungSeminar
            }).SingleAsync();
            
            // The tuple fields are filled in the same order as the declared return names.
            return (result.befristetBuchbar, result.anmeldeFrist, result.usebetreuungszeitraum, result.betrungszeitraumVon, result.betreuungszeitraumBis, result.anzahlMonate);
        }

        /// <summary>
        /// Returns a view model with the booking's support dates, an alumni flag for status "o" or
        /// "m", and at least one extension option, or null when no booking exists.
        /// </summary>
        public async Task<TeilnehmerBetreuungszeitBuchenViewModel> GetBetreuungszeitenViewModel(int studid, string kurskey)
        {
            var defaultDauerBetreuungsZeitraumMonate = verwaltungRepository.Settings.BetreuungszeitraumStandardDauerMonate;
            // The cost setting is cast to decimal so it can be the value of each option pair.
            var defaultBetreuungskostenZeitraum = (decimal) verwaltungRepository.Settings.BetreuungszeitraumStandardKosten;

           // FirstOrDefaultAsync yields null when the participant has no booking for this course,
           // and null is returned. A support date that is not set comes back as DateTime.MinValue.
           var result = await a1VerwaltungContextFactory.CreateDbContext().StudentKurs.Where(s=> s.STUDID == studid && s.KURSKEY ==kurskey ).Select(s => new TeilnehmerBetreuungszeitBuchenViewModel
                {
                    STUDID = s.STUDID,
                    KURSKEY = s.KURSKEY,
                    BetreuungszeitStart = s.BetreuungBeginn.GetValueOrDefault(),
                    BetreuungszeitEnde = s.BetreuungEnde.GetValueOrDefault(),
                    IsAlumni = s.StatusID =="o" || s.StatusID =="m",
                    VerlaengerungsOptionen = new List<KeyValuePair<int, decimal>>()
                }).FirstOrDefaultAsync();
            // The null! suppresses the nullable warning, so callers must check for null
            // themselves.
            if (result == null)
            {
                return null!;
            }
            // Each option is a pair of months and cost; the default from settings always comes
            // first, so a 12-month setting with cost 99 gives (12, 99).
            result.VerlaengerungsOptionen.Add(new KeyValuePair<int, decimal>(defaultDauerBetreuungsZeitraumMonate, defaultBetreuungskostenZeitraum));
            // Only when the platform id is 2 is a fixed second option of 6 months at 139 added
            // after the default.
            if (verwaltungRepository.Settings.ChangelogPlattformId == 2)
            {
                result.VerlaengerungsOptionen.Add(new KeyValuePair<int, decimal>(6, 139));
            }
            return result;
        }

    }
}
