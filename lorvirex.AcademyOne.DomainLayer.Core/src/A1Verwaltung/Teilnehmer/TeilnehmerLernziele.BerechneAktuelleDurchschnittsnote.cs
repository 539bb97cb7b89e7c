/*
 * Computes a participant's current average grade for one course as a credit-point-weighted mean of
 * graded modules, read through a short-lived non-tracking context; returns null when no module
 * qualifies or credit points total zero.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
public partial class TeilnehmerLernziele
{
    public async Task<decimal?> BerechneAktuelleDurchschnittsnote(int studid, string kurskey)
    {
        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Only modules of types 1, 2 and 4 that have both credit points and a grade enter the
        // average.
        var relevanteModulTypen = new HashSet<int> { 1, 2, 4 };
        List<TeilnehmerModule> CreditPointModulListe = await verwaltungsContext.TeilnehmerModules
            .Where(tm => tm.STUDID == studid && tm.KURSKEY == kurskey && tm.ModulTypId != null && tm.CreditPoints != null && tm.Note != null)
            .Where(tsm => relevanteModulTypen.Contains(tsm.ModulTypId!.Value))
            .ToListAsync();
        if (!CreditPointModulListe.Any())
            return null;

        decimal sumCreditpoints = Convert.ToDecimal(CreditPointModulListe.Sum(m => m.CreditPoints!.Value));
        var sumNoteGewichtet = 0M;

        CreditPointModulListe.ForEach(teilnehmerModul =>
        {
            // Each grade is rounded to one decimal before weighting, with Decimal.Round's default
            // banker's rounding, so 2.25 becomes 2.2.
            decimal modulnote = Decimal.Round(Convert.ToDecimal(teilnehmerModul.Note!.Value), 1);
            decimal creditpoints = Convert.ToDecimal(teilnehmerModul.CreditPoints!.Value);
            sumNoteGewichtet += creditpoints * modulnote;
        });
        // Example: 1.7 at 5 points and 2.3 at 10 give (8.5 + 23) / 15 = 2.1; a zero total returns
        // null instead of dividing by zero.
        return sumCreditpoints > 0 ? Decimal.Round(sumNoteGewichtet / sumCreditpoints, 1) : null;
    }
}
