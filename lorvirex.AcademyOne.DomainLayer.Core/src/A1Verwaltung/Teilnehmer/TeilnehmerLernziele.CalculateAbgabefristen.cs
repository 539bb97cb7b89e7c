/*
 * Works out deadline-related values for one participant's course records from the database.
 * CalculateAbgabefristen goes through each TeilnehmerLeistung, gets the latest dispatch date from
 * GetLastVersandDatum and shifts the record's start by a time window to get the days remaining.
 * SumCreditPoints totals module credit points on its own. Each method opens and disposes its own
 * no-tracking context from the factory.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerLernziele
{
    public async Task<DateTime?> GetLastVersandDatum(int studid, string kurskey)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        List<DateTime> dates = new();
        // The cast to DateTime? makes MaxAsync return null when no rows match instead of throwing.
        var maxDateStudLeistung = await context.StudiumLHs.Where(l => l.STUDID == studid && l.KURSKEY == kurskey).MaxAsync(l => (DateTime?)l.Versanddatum);
        if (maxDateStudLeistung.HasValue) { dates.Add(maxDateStudLeistung.Value); }

        // Only standard-module ids are collected, so module dispatch dates from other module types
        // never count.
        var ModulIds = context.TeilnehmerModules.Where(tm => tm.STUDID == studid && tm.KURSKEY == kurskey && tm.ModulTypId == (int)ModulTyp.Standardmodul).Select(m => m.ModulID).ToHashSet();
        if (ModulIds.Any())
        {
            // Rows with a null ModulID are excluded before the id lookup.
            var maxDateStudLeistungsModul = context.StudiumLHModuls.Where(l => l.STUDID == studid && l.KURSKEY == kurskey && l.ModulID.HasValue && ModulIds.Contains(l.ModulID.Value)).Max(l => l.Versanddatum);
            if (maxDateStudLeistungsModul.HasValue) { dates.Add(maxDateStudLeistungsModul.Value); }
        }

        // Returns the later of the two maxima, or null when neither table had a date.
        return dates.Any() ? dates.Max() : null;

    }

    public async Task<List<TeilnehmerLeistung>> CalculateAbgabefristen(List<TeilnehmerLeistung> teilnehmerLeistungen, int studid, string kursKey)
    {
        using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
        a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        foreach (var item in teilnehmerLeistungen)
        {
            TimeSpan timeWindow;
            // Records missing any of these three values get both flags set to false, and no day
            // count is computed for them.
            if (!item.Abgabefristmitstart.HasValue || !item.Mahnfristmitstart.HasValue || !item.ReopenDatum.HasValue)
            {
                item.Abgabefristmitstart = false;
                item.Mahnfristmitstart = false;
                continue;
            }
            // The result depends only on studid and kursKey, not on the current item.
            var lastTransmissionDate = await GetLastVersandDatum(studid, kursKey);
            // DatumVon.Value throws if both AlternativerStart and DatumVon are null.
            DateTime lzVonDatum = item.AlternativerStart ?? item.DatumVon.Value;

            // Comparisons with a null lastTransmissionDate are false, so that case skips this
            // branch and the next two. Example: reopened 1 Mar, created 11 Mar gives a 10-day
            // window; a start of 1 Apr then gives 11 Apr, which is 6 days when today is 5 Apr.
            if (item.Erstellungsdatum > item.ReopenDatum && lastTransmissionDate <= item.Erstellungsdatum)
            {
                timeWindow = item.Erstellungsdatum.Value - item.ReopenDatum.Value;
                var ersatzDatum = lzVonDatum + timeWindow;
                // Negative once the shifted date has passed.
                item.DaystoConditionToUnexcused = (ersatzDatum - DateTime.Now.Date).Days;
                continue;
            }

            if (item.Erstellungsdatum > item.ReopenDatum && lastTransmissionDate > item.ReopenDatum)
            {
                timeWindow = lastTransmissionDate.Value - item.ReopenDatum.Value;
                var ersatzDatum = lzVonDatum + timeWindow;
                item.DaystoConditionToUnexcused = (ersatzDatum - DateTime.Now.Date).Days;
                continue;
            }

            // If no branch matches, DaystoConditionToUnexcused keeps its incoming value.
            if (item.Erstellungsdatum is null && lastTransmissionDate > item.ReopenDatum)
            {
                timeWindow = lastTransmissionDate.Value - item.ReopenDatum.Value;
                var ersatzDatum = lzVonDatum + timeWindow;
                item.DaystoConditionToUnexcused = (ersatzDatum - DateTime.Now.Date).Days;
            }
        }
        return teilnehmerLeistungen;

    }

    public async Task<double?> SumCreditPoints(int studid, string kursKey)
    {
        using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        var modulTypen = new HashSet<int> { 1, 2, 4 };

        return await verwaltungsContext.TeilnehmerModules.Where(m => m.ModulTypId != null && m.STUDID == studid && m.KURSKEY == kursKey && modulTypen.Contains(m.ModulTypId.Value)).SumAsync(c => c.CreditPoints);
    }
}
