/*
 * Answers two yes/no questions about whether a participant's module bookings in a course have
 * reached the limits set on the course's study program. Each method opens its own short-lived
 * context, reads the limit through the course's study-program navigation, then counts or sums the
 * participant's bookings for that course and module type.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using lorvirex.AcademyOne.NSurvey.Model;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerModulBuchung
{
    public async Task<bool> PruefeGesamtenergebnis(int studid, string kursKey) {
        using (var context = a1VerwaltungContextFactory.CreateDbContext()) {
                // The queries only read, so change tracking is switched off.
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

                var studiengangInfo = await context.Kurs
                .Where(k => k.KURSKEY == kursKey)
                .Select(k => new {
                    PflichtWahlModuleMax = k.STUDGANGKEYNavigation.PflichtWahlModuleMax
                })
                .SingleOrDefaultAsync();

            // A missing course or an unset limit means no limit applies, so the result is false.
            if (studiengangInfo != null && studiengangInfo.PflichtWahlModuleMax.HasValue) {
                var anzahlBuchungen = context.TeilnehmerModules
                    .Count(tm => tm.STUDID == studid 
                    && tm.KURSKEY == kursKey
                    && tm.ModulTypId == (int)ModulTyp.Pflichtmodul);

                // For example, a limit of 3 with three compulsory-module bookings gives true.
                return anzahlBuchungen >= studiengangInfo.PflichtWahlModuleMax.Value;
            }
            return false;
        }
    }

    public async Task<bool> PruefeObAufbaumodulLimitErreicht(int studid, string kursKey) {
        using (var context = a1VerwaltungContextFactory.CreateDbContext()) {
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            
            var maxPunkteAufbaumodul = await context.Kurs
            .Where(k => k.KURSKEY == kursKey)
            .Select(k => new { 
                MaxPunkteAufbaumodul = k.STUDGANGKEYNavigation.MaxPunkteAufbaumodul, 
                UseAnzahlAufbaumodule = k.STUDGANGKEYNavigation.UseAnzahlAufbaumodule 
            })
            .SingleOrDefaultAsync();

            // When the study program counts modules instead of points, the same field holds a
            // module count. A null limit becomes 0, which any count reaches.
            if (maxPunkteAufbaumodul?.UseAnzahlAufbaumodule == true) {
                int grenze = maxPunkteAufbaumodul.MaxPunkteAufbaumodul ?? 0;
                var anzahlModule = context.TeilnehmerModules
                .Count(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (int)ModulTyp.Aufbaumodul);
                return anzahlModule >= grenze;   
            }
            
            // Without a course or a set limit, the bound is int.MaxValue.
            int maxPunkte = maxPunkteAufbaumodul?.MaxPunkteAufbaumodul ?? int.MaxValue; 
            var summeCreditPoints = context.TeilnehmerModules
                .Where(tm => tm.ModulTypId == (int)ModulTyp.Aufbaumodul && tm.STUDID == studid && tm.KURSKEY == kursKey)
                .Sum(m => m.Modul.CreditPoints ?? 0);
                // Modules without credit points add 0. For example, a limit of 30 and three
                // 10-point modules sum to 30, so the result is true.
                return summeCreditPoints >= maxPunkte;     
        }
    }
}
