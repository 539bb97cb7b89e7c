/*
 * Builds a participant's list of upcoming online seminars and attaches the participant's own
 * seminar units to each one. Each unit gets its lecturers and a deadline computed from the booking
 * settings stored in the database. A second method trims a unit list in place: it removes
 * templates outside the booking window, units before their event's start date and templates of
 * passed modules. The push method decides which mobile actions apply to the participant by running
 * per-action SQL checks, then merges stored on/off settings and saves defaults for new ones.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Interessent;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.Azure.NotificationHubs;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Serialization;

using FriendshipType = lorvirex.AcademyOne.Models.Core.Verwaltung.FriendshipType;
using System.ComponentModel.DataAnnotations;
using lorvirex.AcademyOne.Models.Core;
using File = System.IO.File;
using ContentType = System.Net.Mime.ContentType;
using System.Net.Mime;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Data.Common;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

/// <summary>
/// Service für die Bereitstellung von Daten und Funktionen für Teilnehmer im Campus.
/// Verwaltet verschiedene Aspekte der Teilnehmerverwaltung, einschließlich administrativer und operativer Funktionen.
/// </summary>
public partial class TeilnehmerService
{
    #region SeminareNeu

    /// <summary>
    /// Ruft die verfügbaren Online-Tutorien für einen Teilnehmer ab.
    /// </summary>
    /// <param name="studId">Die ID des Teilnehmers.</param>
    /// <param name="kursKey">Der Kursschlüssel des Teilnehmers.</param>
    /// <param name="teilnehmerModulId">Die ID des Teilnehmermoduls.</param>
    /// <param name="monateNachOnlineTutorium">Die Anzahl der Monate nach dem Online-Tutorium, die in die Anfrage eingeschlossen werden sollen.</param>
    /// <param name="seminarForms">Die Seminarformen, die abgefragt werden sollen.</param>
    /// <param name="anzahlMonate">Die Anzahl der Monate für die zukünftigen Online-Tutorien.</param>
    /// <returns>Eine Liste mit den verfügbaren Online-Tutorien.</returns>
    public async Task<List<SeminarViewModel>> GetTeilnehmerOnlineTutorien(int studId, string kursKey, Guid? teilnehmerModulId, int monateNachOnlineTutorium, List<SeminarFormen> seminarForms, int? anzahlMonate)
    {
        // One context serves every query below and is disposed when the method returns, so all
        // tasks started on it are awaited before that.
        using var context = GetNeuenA1VerwaltungContext();

        var heute = DateTime.Today;
        // All three lower bounds start as today plus monateNachOnlineTutorium when anzahlMonate is
        // set, and as DateTime.MinValue (no bound) otherwise. The switch below then overrides
        // exactly one of them.
        var minDate = anzahlMonate.HasValue ? heute.AddMonths(monateNachOnlineTutorium) : DateTime.MinValue;
        var minDateWebinar = anzahlMonate.HasValue ? heute.AddMonths(monateNachOnlineTutorium) : DateTime.MinValue;
        var minDateOnlineSeminar = anzahlMonate.HasValue ? heute.AddMonths(monateNachOnlineTutorium) : DateTime.MinValue;

        var seminarTemplateIds = new List<int>();
        // When this check holds, the template lookup gets null instead of kursKey.
        if (TeilnehmerIstMitbucherFürGruppeOderHatEigeneBuchung(context, studId, kursKey, teilnehmerModulId))
        {
            seminarTemplateIds = GetOnlineTutoriumSeminarIdsForTeilnehmerAsync(studId, null, seminarForms);
        }
        else
        {
            seminarTemplateIds = GetOnlineTutoriumSeminarIdsForTeilnehmerAsync(studId, kursKey, seminarForms);
        }

        // Only the first requested form picks which bound uses anzahlMonate; an empty seminarForms
        // throws here. Example: anzahlMonate 3, monateNachOnlineTutorium 6, first form Webinar
        // gives minDateWebinar today+3 months, while minDate and minDateOnlineSeminar stay at
        // today+6 months.
        switch (seminarForms.First())
        {
            case SeminarFormen.Webinar:
                minDateWebinar = anzahlMonate.HasValue ? DateTime.Today.AddMonths((int)anzahlMonate) : DateTime.MinValue;
                break;
            case SeminarFormen.OnlineSeminar:
                minDateOnlineSeminar = anzahlMonate.HasValue ? DateTime.Today.AddMonths((int)anzahlMonate) : DateTime.MinValue;
                break;
            default:
                minDate = anzahlMonate.HasValue ? DateTime.Today.AddMonths((int)anzahlMonate) : DateTime.MinValue;
                break;
        }

        var teilnehmerSeminareinheitenTask = _teilnehmerDataProvider.GetSeminarEinheitenTeilnehmerDetails(studId, kursKey,
            context, teilnehmerModulId);
        await teilnehmerSeminareinheitenTask.ConfigureAwait(false);

        var databaseSettingsTask = SeminareService.GetSeminarBuchenFristenVerwaltungSettingsFromDatabase(context);

        // The returned tuple supplies the per-form day offsets used for AblaufDatum below.
        await Task.WhenAll(teilnehmerSeminareinheitenTask, databaseSettingsTask).ConfigureAwait(false);
        var teilnehmerSeminareinheiten = await teilnehmerSeminareinheitenTask.ConfigureAwait(false);
        var (fristTageVorBeginnBuchbarWebinar, fristTageVorBeginnBuchbarOnlineSeminar, anzahlMonateVorBeginnBuchbar, fristTageVorBeginnBuchbar) = await databaseSettingsTask.ConfigureAwait(false);

        // The query completes before the lecturer details are loaded. Its result is used further
        // down, after the lecturer details and deadlines have been attached to the participant's units.
        var nextSeminarTask = _seminareDa
            .GetNextSeminarEinheiten(studId, seminarTemplateIds, seminarForms, context, teilnehmerModulId, minDate,
                minDateWebinar, minDateOnlineSeminar);
        await nextSeminarTask.ConfigureAwait(false);

        // Lecturer details are fetched once for all seminar ids of the participant's units and
        // split per unit in the loop.
        var seminarDetails = await _teilnehmerDataProvider.GetSeminarinstanceDozentListsAsync(context, teilnehmerSeminareinheiten.Select(se => se.SeminarId).ToList());

        teilnehmerSeminareinheiten.ForEach(teilnehmerSeminarEinheit =>
        {
            // A unit keeps only the details whose SeminarEinheitId equals its own.
            teilnehmerSeminarEinheit.SeminarDetails = seminarDetails
                .Where(sd => sd.SeminarEinheitId == teilnehmerSeminarEinheit.SeminarEinheitId).ToList();
            teilnehmerSeminarEinheit.SeminarDetails.SelectMany(s => s.Dozenten).ToList()
                .ForEach(dozent =>
                {
                    // Lecturers are merged by DozentenId, so a lecturer listed in several details,
                    // or already on the unit, appears once.
                    if (!teilnehmerSeminarEinheit.Dozenten.Any(d => d.DozentenId == dozent.DozentenId))
                        teilnehmerSeminarEinheit.Dozenten.Add(dozent);
                });
            // Deadline per form. Webinar with Von on the 20th and a 3-day offset gives the 17th.
            // An online tutorial ends monateNachOnlineTutorium months after Bis, or falls back to
            // Von when Bis is missing; other forms use the general day offset.
            teilnehmerSeminarEinheit.AblaufDatum = teilnehmerSeminarEinheit.SeminarForm switch
            {
                SeminarFormen.Webinar => teilnehmerSeminarEinheit.Von.AddDays(-fristTageVorBeginnBuchbarWebinar),
                SeminarFormen.OnlineSeminar => teilnehmerSeminarEinheit.Von.AddDays(-fristTageVorBeginnBuchbarOnlineSeminar),
                SeminarFormen.OnlineTutorium => teilnehmerSeminarEinheit.Bis.HasValue
                    ? teilnehmerSeminarEinheit.Bis.Value.AddMonths(monateNachOnlineTutorium)
                    : teilnehmerSeminarEinheit.Von,
                SeminarFormen.Praesenzseminar or SeminarFormen.Video => teilnehmerSeminarEinheit.Von.AddDays(-fristTageVorBeginnBuchbar),
                _ => teilnehmerSeminarEinheit.Von.AddDays(-fristTageVorBeginnBuchbar)
            };
        });
        // The task already finished above, so this await only yields its result.
        var seminare = await nextSeminarTask;
        seminare.ForEach(seminar =>
        {
            // Units are matched when their SeminarTemplateId equals the seminar's SeminarId, and
            // they are sorted by start.
            seminar.TeilnehmerSeminareinheiten = teilnehmerSeminareinheiten
                .Where(te => te.SeminarTemplateId == seminar.SeminarId).OrderBy(te => te.Von).ToList();
        });

        return seminare;
    }

    #endregion

    /// <summary>
    /// Entfernt Seminareinheiten außerhalb der Buchungsfristen, vor dem Veranstaltungsbeginn und aus bestandenen Modulen.
    /// </summary>
    public async Task FilterSeminareAusserhalbBuchungsfristenAndCompleteModulen(List<TeilnehmerSeminarEinheitViewModel> seminare, A1VerwaltungContext context, int monateVorBeginnBuchbar, Guid? teilnehmerModulId, int studid, string kursKey)
    {
        var heute = DateTime.Today;

        // Collects template ids outside the booking window, with the cutoff set
        // monateVorBeginnBuchbar months after today.
        var seminareAusserhalbDerBuchungsfristen = await SeminareService
            .GetSeminareAusserhalbDerBuchungsfristenVerwaltungSettingsFromDatabase(context, heute.AddMonths(monateVorBeginnBuchbar)).ConfigureAwait(false);

        // Each entry pairs a start date with the template ids it covers. Below, a unit is compared
        // against the earliest start date of all entries that contain its template.
        var seminarStartdatums = await _seminarDates.CalculateVeranstaltungStartdatums(context);
        var seminareBestandenerModule = await _teilnehmerDataProvider.GetModulkonsistenzCheck(studid, kursKey);
        // Removal runs in three passes on the caller's list. In the second pass, a unit whose
        // template has no start date yields null, which becomes DateTime.MaxValue, so that unit is
        // removed as well.
        seminare.RemoveAll(s => seminareAusserhalbDerBuchungsfristen.Contains(s.SeminarTemplateId));

        // Veranstaltungen, die schon stattgefunden haben sind entfernt
        seminare.RemoveAll(s => { var date = seminarStartdatums.Where(a => a.templateIds.Contains(s.SeminarTemplateId)).Min(d => d.StartDatum); return s.Von < (date ?? DateTime.MaxValue); });
        // Bestandene Module entfernen
        seminare.RemoveAll(s => seminareBestandenerModule.Contains(s.SeminarTemplateId));

    }

    # region Pushnotifications und Aktionen

    /// <summary>
    /// Ruft die Push-Einstellungen für einen Teilnehmer ab.
    /// </summary>
    /// <param name="teilnehmerToken">Das NSP-Token des Teilnehmers (int/web/tn bzw. blaue Kampagne für Campus-App)</param>
    /// <returns>Ein ViewModel mit den geladenen Daten.</returns>
    public async Task<TeilnehmerPushViewModel> getTeilnehmerPushItems(A1VerwaltungContext context, string teilnehmerToken, int studid, string kursKey)
    {
        // Starts empty and collects one item per push id whose check matched.
        var tnPushSettings = new List<TeilnehmerPushItem>();

        foreach (var push in AppMobileAktionen)
        {
            // A match is found only when an earlier entry of AppMobileAktionen with the same
            // PushId already added an item; then just its name is updated.
            var t = tnPushSettings.FirstOrDefault(t => t.PushId == push.PushId);
            if (t != null)
            {
                t.PushName = push.PushName;
            }
            else
            {
                // Actions belonging to the same push group are checked in turn; ones without check
                // SQL are skipped.
                var query = context.Aktionens.Where(s => s.PushGroupId == push.PushId);
                foreach (var item in query.Select(s => new { s.SQLCheckAutoMailSend }).ToList().
                    Where(s => !string.IsNullOrEmpty(s.SQLCheckAutoMailSend)))
                {
                    // The stored SQL receives the student id as @p0. No row yields 0, and more
                    // than one row makes SingleOrDefault throw.
                    var isAutoMailSend = context.Database.SqlQueryRaw<int>(item.SQLCheckAutoMailSend, new SqlParameter("@p0", studid)).AsEnumerable().SingleOrDefault();
                    // The first action returning a positive count makes the push apply; break
                    // skips the group's remaining checks.
                    if (isAutoMailSend > 0)
                    {
                        var tnPush = new TeilnehmerPushItem()
                        {
                            PushId = push.PushId,
                            Studid = studid,
                            PushName = push.PushName,
                            TeilnehmerSettingActive = true
                        };

                        tnPushSettings.Add(tnPush);
                        break;
                    }
                }
            }
        }
        
        // Stored settings for the student, loaded once and searched in memory.
        var tnPushDb = context.NotificationHub.Where(n => n.Studid == studid).ToList();
        var changed = false;

        foreach (var tnPushSetting in tnPushSettings)
        {
            // PushId is converted to int to match the stored column.
            var notifSetting = tnPushDb.FirstOrDefault(n => n.PushId == Convert.ToInt32(tnPushSetting.PushId));
            if (notifSetting is not null)
            {
                // A stored row overrides the default true with the participant's saved choice.
                tnPushSetting.TeilnehmerSettingActive = notifSetting.Active;
            }
            else
            {
                // No stored row yet, so one is added as active, which matches the item's current
                // true value.
                changed = true;
                context.NotificationHub.Add(new NotificationHub()
                {
                    Studid = studid,
                    PushId = Convert.ToInt32(tnPushSetting.PushId),
                    Active = true
                });
            }

        }
        // Saving happens only when new rows were added.
        if (changed)
        {
            await context.SaveChangesAsync();
        }

        return new TeilnehmerPushViewModel()
        {
            TeilnehmerPushItems = tnPushSettings
        };
    }

    #endregion
}
