/*
 * Sets the submission deadline (AbgabeFrist) of each performance record for one participant in one
 * course, using deadline settings from the participant's enrolment and its study programme. A
 * record with its own submission date keeps that date. Otherwise the deadline is either computed
 * by a rule picked by the programme's deadline kind, or falls back to the end of the care period
 * or the course end. The list passed in is changed in place and returned.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Helper;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerLernziele
    {
        /// <summary>
        /// studid and kursKey select the enrolment row. The records are mutated directly, so
        /// callers see the new deadlines on their own objects.
        /// </summary>
        public async Task<List<TeilnehmerLeistung>> GetTeilnehmerLernZiele(int studid, string kursKey, List<TeilnehmerLeistung> teilnehmerLeistungen)
        {
            using var _a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            // The query only reads, so change tracking is switched off. The context is disposed
            // when the method returns.
            _a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // SingleOrDefaultAsync throws if more than one enrolment matches the pair and yields
            // null if none does.
            var teilnehmerSettings = await _a1VerwaltungContext.StudentKurs.Where(sk => sk.STUDID == studid && sk.KURSKEY == kursKey).Select(t => new { AbgabeFristArt = t.KURSKEYNavigation.STUDGANGKEYNavigation.EinsendearbeitFristArt, AbgabeFristTage = t.KURSKEYNavigation.STUDGANGKEYNavigation.EinsendeArbeitenFristTage, t.BetreuungEnde, UseBetreuungsZeitraum = t.KURSKEYNavigation.STUDGANGKEYNavigation.UseBetreuungszeitraum, KursEnde = t.KURSKEYNavigation.Ende }).SingleOrDefaultAsync();

            // With no enrolment row, no deadline is touched and the list comes back as given.
            if (teilnehmerSettings != null)
            {
                // The rule-based deadline applies when the kind is NachVertragsende or a nonzero
                // day count is set. With zero days and any other kind, records fall through to the
                // final branch.
                var useFrist = teilnehmerSettings.AbgabeFristArt == (int)LZFaelligkeitBerechnungArt.NachVertragsende || teilnehmerSettings.AbgabeFristTage != 0;

                //+14 Tage
                teilnehmerLeistungen.ForEach(leistung =>
                {
                    // Submission tasks (Einsendearbeit) tied to a module detail skip both of the
                    // first branches and always get the final fallback. That fallback is
                    // BetreuungEnde minus the configured months when the care period is in use and
                    // set, otherwise KursEnde plus the configured months.
                    if (leistung.AbgabeDatum.HasValue && !(leistung.LernzielformId == (int)Lernzielform.Einsendearbeit && leistung.ModulLzDetailId != null))
                        leistung.AbgabeFrist = leistung.AbgabeDatum;
                    else if (useFrist && !(leistung.LernzielformId == (int)Lernzielform.Einsendearbeit && leistung.ModulLzDetailId != null))
                    {
                        // An art matching no case throws SwitchExpressionException. A missing
                        // LzDatum counts from DateTime.MinValue. Working days run Monday to
                        // Saturday, so the day count skips Sundays only.
                        leistung.AbgabeFrist = teilnehmerSettings.AbgabeFristArt switch
                        {
                            (int)LZFaelligkeitBerechnungArt.NachVertragsende => teilnehmerSettings.KursEnde.Value.AddMonths(verwaltungRepository.Settings.AnzahlMonateFristLernzielKontrollnachVertragsEnde),
                            (int)LZFaelligkeitBerechnungArt.MitteFolgemonat => leistung.LzDatum.GetValueOrDefault().AddMonths(1).AddDays(14),
                            (int)LZFaelligkeitBerechnungArt.TageWieTemplate => leistung.LzDatum.GetValueOrDefault().AddDays(teilnehmerSettings.AbgabeFristTage),
                            (int)LZFaelligkeitBerechnungArt.WerktageWieTemplate => Enumerable.Range(1, int.MaxValue).Select(tag => leistung.LzDatum.GetValueOrDefault().AddDays(tag)).Where(tag => tag.DayOfWeek != DayOfWeek.Sunday).Take(teilnehmerSettings.AbgabeFristTage).LastOrDefault(leistung.LzDatum.GetValueOrDefault())
                        };

                        // A deadline that lands on a weekend moves to the following Monday. For
                        // example, WerktageWieTemplate with 1 day counted from a Friday gives
                        // Saturday, which then becomes Monday.
                        leistung.AbgabeFrist = leistung.AbgabeFrist.Value.DayOfWeek switch
                        {
                            DayOfWeek.Sunday => leistung.AbgabeFrist.Value.AddDays(+1   ),
                            DayOfWeek.Saturday => leistung.AbgabeFrist.Value.AddDays(+2),
                            _ => leistung.AbgabeFrist
                        };
                    }
                    else
                        leistung.AbgabeFrist = (teilnehmerSettings.UseBetreuungsZeitraum && teilnehmerSettings.BetreuungEnde != null)
                        ? teilnehmerSettings.BetreuungEnde.Value.AddMonths(-verwaltungRepository.Settings.AnzahlMonateFristLernzielKontrollVorBetreuungsEnde)
                        : teilnehmerSettings.KursEnde.Value.AddMonths(verwaltungRepository.Settings.AnzahlMonateFristLernzielKontrollnachVertragsEnde);
                });
                
            }

            // This is the same list instance the caller passed in.
            return teilnehmerLeistungen;
        }
    }
}
