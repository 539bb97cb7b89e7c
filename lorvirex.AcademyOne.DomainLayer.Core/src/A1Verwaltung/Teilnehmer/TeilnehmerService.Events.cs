/*
 * Assembles a participant's view of course modules and seminars: confirmed bookings, bookable
 * seminar templates with their booking-deadline state, the list of started modules and the details
 * of one module. GetBuchbareTeilnehmerEventsAsync loads the bookable templates, the study
 * programme's deadline settings and the booked events one after another, then attaches each
 * booking to its template. GetTeilnehmerModulDetails loads one module and, depending on
 * loadDetails, starts either list queries or count queries together. Each method of this class
 * opens its own context, so those parallel calls do not share one.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Module;
using lorvirex.AcademyOne.DomainLayer.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

#nullable enable

public partial class TeilnehmerService
{
    /// <summary>
    /// Returns the participant's confirmed, not cancelled bookings in one course, joined to their
    /// seminar, template and form and, where present, the syllabus, ordered by start date and then
    /// title. The optional filters are added to the projected query afterwards, so EF Core still
    /// runs everything as one SQL query.
    /// </summary>
    public async Task<List<TeilnehmerEvent>> GetGebuchteTeilnehmerEventsAsync(int studid, string kursKey, Guid? teilnehmerModulId = null, DateTime? datumVon = null, SeminarFormen? seminarForm = null)
    {

        // The context is disposed when the method returns, after ToListAsync has finished.
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Inner joins drop a booking whose seminar, template or form row is missing; the syllabus
        // join is a left join, so a booking without a syllabus is kept.
        var query = from ss in context.StudentSeminars
                    join s in context.Seminars on ss.SeminarID equals s.SeminarID
                    join st in context.SeminarTemplates on s.SeminarTemplateID equals st.SeminarTemplateID
                    join sf in context.Seminarforms on s.Seminarform.SeminarformID equals sf.SeminarformID
                    join sto in context.Stoffplans on s.StoffplanID equals sto.StoffplanID into stoffplan
                    from stoff in stoffplan.DefaultIfEmpty()

                    where ss.STUDID == studid
                            && ss.KURSKEY == kursKey
                            && !ss.abgestorniert
                            && ss.istZugesagt

                    orderby ss.DatumStart ascending, s.SeminarTitel ascending
                    select new TeilnehmerEvent
                    {
                        // The stored value is cast straight to the Verwaltung enum, so the numeric
                        // values of the two must match.
                        Abbildungsformat = (lorvirex.AcademyOne.Models.Core.Verwaltung.Abbildungsformat)ss.Abbildungsformat,
                        IsEventAbgesagt = s.abgesagt,
                        Abgemeldet = ss.abgemeldet,
                        Anwesenheit = ss.Anwesenheit,
                        Beurteilung = ss.Beurteilung,
                        Datum = ss.DatumStart,
                        DatumBis = ss.DatumEnde,
                        DatumVon = ss.DatumStart,
                        Dauer = stoff.Dauer,
                        Kursgroesse = st.TeilnehmerGruppeMax ?? 0,
                        KursGroesseMindest = st.TeilnehmerGruppeMin,
                        KursKey = ss.KURSKEY,
                        Raumtyp = sf.Raumgroesse.TeilnehmerGruppeMax,
                        SeminarDetailsID = ss.StudentSeminarID,
                        SeminarID = s.SeminarID,
                        Teilnehmergruppe = st.TeilnehmerGruppeMax,
                        Titel = s.SeminarTitel,
                        Typ = sf.Name,
                        TypId = sf.SeminarformID,
                        TeilnehmerModulId = (Guid)ss.TeilnehmerModulID!,
                        SeminarTemplateId = st.SeminarTemplateID,
                        Zugesagt = ss.zugesagt
                    };

        // Without a module ID, bookings from every module of the course are returned.
        if (teilnehmerModulId is not null)
        {
            query = query.Where(q => q.TeilnehmerModulId == teilnehmerModulId);
        }

        // The lower bound is inclusive: with datumVon at 09:00 on a day, an event starting at
        // exactly 09:00 that day is kept.
        if (datumVon is not null)
        {
            query = query.Where(q => q.DatumVon >= datumVon);
        }

        if (seminarForm is not null)
        {
            // The enum's numeric value must equal the SeminarformID of the same form.
            query = query.Where(q => q.TypId == (int)seminarForm);
        }

        // Ordering, joins and filters all run in the database; only the projected events are
        // returned.
        return await query.ToListAsync();
    }


    /// <summary>
    /// Counts the bookings that GetGebuchteTeilnehmerEventsAsync would list for the same arguments,
    /// projecting only the columns that the filters need.
    /// </summary>
    public async Task<int> CountGebuchteTeilnehmerEventsAsync(int studid, string kursKey, Guid? teilnehmerModulId = null, DateTime? datumVon = null, SeminarFormen? seminarForm = null)
    {

        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // This must keep the same joins and filters as GetGebuchteTeilnehmerEventsAsync, so the
        // count matches the list. The inner joins also drop bookings without a template or form.
        var query = from ss in context.StudentSeminars
                    join s in context.Seminars on ss.SeminarID equals s.SeminarID
                    join st in context.SeminarTemplates on s.SeminarTemplateID equals st.SeminarTemplateID
                    join sf in context.Seminarforms on s.Seminarform.SeminarformID equals sf.SeminarformID
                    join sto in context.Stoffplans on s.StoffplanID equals sto.StoffplanID into stoffplan
                    from stoff in stoffplan.DefaultIfEmpty()

                    where ss.STUDID == studid
                            && ss.KURSKEY == kursKey
                            && !ss.abgestorniert
                            && ss.istZugesagt

                    orderby ss.DatumStart ascending, s.SeminarTitel ascending
                    select new { ss.StudentSeminarID, TeilnehmerModulId = ss.TeilnehmerModulID, DatumVon = ss.DatumStart, TypId = sf.SeminarformID };

        if (teilnehmerModulId is not null)
        {
            query = query.Where(q => q.TeilnehmerModulId == teilnehmerModulId);
        }

        if (datumVon is not null)
        {
            query = query.Where(q => q.DatumVon >= datumVon);
        }

        if (seminarForm is not null)
        {
            query = query.Where(q => q.TypId == (int)seminarForm);
        }

        return await query.CountAsync();
    }


    /// <summary>
    /// Returns the bookable templates for the participant and course. Each template carries the
    /// participant's bookings of that template and, unless it is fully booked, a deadline status
    /// computed from the study programme settings. The three loads run one after another, each with
    /// its own context.
    /// </summary>
    public async Task<List<SeminarViewModel>> GetBuchbareTeilnehmerEventsAsync(int studid, string kursKey, Guid? teilnehmerModulId = null, CampusRolle campusRolle = CampusRolle.Teilnehmer, List<SeminarFormen>? seminarFormen = null)
    {

        // An empty template list makes the loop below do nothing, but the settings and bookings
        // are still loaded.
        List<SeminarViewModel> seminarTemplates = await GetBuchbareSeminartemplates(studid, kursKey, teilnehmerModulId, campusRolle, seminarFormen);
        (bool UseModulFrist,
            int? ModulFristTage,
            bool UseBuchungsfrist,
            DateTime? BuchungsfristVon,
            DateTime? BuchungsfristBis,
            int? BuchungsfristTage) = await GetStudiengangSettingsForBuchbareSeminareQuery(studid, kursKey);

        // Only the module filter is passed on. The seminar forms given to this method do not
        // narrow the booked events, so bookings of any form are attached.
        List<TeilnehmerEvent> gebuchteTeilnehmerEvents = await GetGebuchteTeilnehmerEventsAsync(studid, kursKey, teilnehmerModulId);

        // The loop changes the view models in place, so the returned list is the same one loaded
        // above.
        foreach (SeminarViewModel seminarTemplate in seminarTemplates)
        {
            // SeminarTemplateId on a booked event is matched against SeminarId, which holds the
            // template ID here. So each bookable template collects the participant's confirmed,
            // uncancelled bookings of that template.
            seminarTemplate.GebuchteEvents = gebuchteTeilnehmerEvents.Where(q => q.SeminarTemplateId == seminarTemplate.SeminarId).ToList();
            // A fully booked template keeps its default deadline status, because the
            // booking-deadline check is skipped for it.
            if (seminarTemplate.IsAusgebucht) continue;
            // The deadline values are the same for every template, because they come from the
            // study programme behind the enrollment and not from the template.
            seminarTemplate.SetBuchungsFristStatus(UseModulFrist, ModulFristTage, UseBuchungsfrist, BuchungsfristVon, BuchungsfristBis, BuchungsfristTage, null);
        }

        return seminarTemplates;

    }


    /// <summary>
    /// Lists the participant's started modules in one course that are neither IsBis nor
    /// IsEventuallyInKurs. When studid is 0 the DetailsFreigeben release flag is not required; for
    /// any other studid only released modules are returned.
    /// </summary>
    public async Task<List<TeilnehmerModulBaseViewModel>> GetTeilnehmerModule(int studid, string kurskey)
    {
        using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();

        // This setting is read once before the query and is fed into the query as a constant.
        var loadAbschlusspruefungData = verwaltungRepository.Settings.UseModulAbschlusspruefung;
        // IstKomplett needs full progress, both dates set and both dates not after now, so a
        // module at 100 that ended yesterday counts and one ending tomorrow does not.
        // IstAbgeschlossen needs full progress and a grade; with the final-exam setting on, it
        // also needs either no final exam on the module or a final-exam grade. ModalDefinition
        // uses the user variant only when the setting is on and the module is in the alumni area.
        // The final-exam seminar id is the first template id from LeistungsartID 2 details that
        // have a template detail id, or null.
        var result = await verwaltungsContext.TeilnehmerModules.Where(tm => tm.STUDID == studid
                        && tm.StartDatum != null
                        && tm.IsEventuallyInKurs == false
                        && tm.KURSKEY == kurskey
                        && !tm.IsBis
                        && (studid == 0 || tm.DetailsFreigeben == true)
                        ).Select(tm => new TeilnehmerModulBaseViewModel
                        {
                            STUDID = tm.STUDID,
                            KURSKEY = tm.KURSKEY,
                            ModulID = tm.ModulID,
                            ModulName = tm.Modul.ModulName,
                            ModulTitel = tm.Modul.AnzeigeTitel,
                            TeilnehmerModulID = tm.TeilnehmerModulID,
                            ModulTyp = tm.ModulTyp != null ? tm.ModulTyp.Beschreibung : string.Empty,
                            CreditPoints = tm.CreditPoints,
                            SummeLernZiele = 0,
                            SummeLernZielePunkte = 0,
                            DateiExists = tm.Modul.Bilds.Any(b => b.Titel.Contains("modulbild", StringComparison.OrdinalIgnoreCase)),
                            IsModulAbschlusspruefung = tm.Modul.UseLzZuordnung == true && tm.Modul.ModulLZs.Any(mlz => mlz.LeistungsartID == 2),
                            ProgressModul = tm.ModulGesamtProgress.ProgressStatus,
                            IstKomplett = tm.ModulGesamtProgress.ProgressStatus == 100 && tm.StartDatum != null && tm.EndDatum != null && tm.StartDatum.Value <= DateTime.Now && (tm.EndDatum ?? DateTime.MaxValue) <= DateTime.Now,
                            IstAbgeschlossen = tm.ModulGesamtProgress.ProgressStatus == 100
                                                    && tm.Note.HasValue
                                                    && ((!loadAbschlusspruefungData && (tm.Note != null)) || (loadAbschlusspruefungData && (tm.Modul.Abschlusspruefung != true || tm.NoteAbschlusspruefung != null))),
                            StartDatum = tm.StartDatum!.Value,
                            EndDatum = tm.EndDatum,
                            Note = tm.Note,
                            Untertitel = tm.Modul.Untertitel,
                            Definition = tm.Modul.Definition,
                            IstFreigeschaltet = tm.IstFreigeschaltet,
                            SelectedSprecher = tm.ModulVeranstaltungsleiter.FirstOrDefault() != null ? $"{tm.ModulVeranstaltungsleiter.FirstOrDefault()!.Veranstaltungsleiter.Anrede.Text} {tm.ModulVeranstaltungsleiter.FirstOrDefault()!.Veranstaltungsleiter.Titel} {tm.ModulVeranstaltungsleiter.FirstOrDefault()!.Veranstaltungsleiter.Vorname} {tm.ModulVeranstaltungsleiter.FirstOrDefault()!.Veranstaltungsleiter.Nachname}" : string.Empty,
                            BereichKey = tm.Modul.BereichKey,
                            VorstellungslinkIsVisible = tm.VorstellungslinkAnzeigen,
                            ModalDefinition = (loadAbschlusspruefungData == false ? tm.TeilnModulModalDefinition : (tm.IsAlumniBereich == false ? tm.TeilnModulModalDefinition : tm.TeilnModulModalDefinitionUser)),
                            ModulProzent = tm.ModulGesamtProgress.ProgressStatus,
                            IsBis = tm.IsBis,
                            TemplateVersion = tm.Modul.ModulVersionVersionModul.Version,
                            HasCeMarking = tm.Modul.Kurses.Any(k => k.UseCeKursKennzeichnung),
                            TemplateId = tm.Modul.ModulVersionVersionModul.ModulTemplateVersionenId,
                            StammModulId = tm.Modul.ModulVersionVersionModul.StammModulId,
                            ModulBild = tm.Modul.Bilds.FirstOrDefault(b => b.Titel.Contains("modulbild", StringComparison.OrdinalIgnoreCase) && b.DateiContent != null),
                            ModulAbschlusspruefungSeminarId = loadAbschlusspruefungData ? tm.Modul.ModulLZs.Where(s => s.LeistungsartID == 2).SelectMany(a => a.ModulLZDetails.Where(m => m.SeminarTemplateDetailId != null).Select(m => m.SeminarTemplateId)).FirstOrDefault() : null,
                            IsAlumniBereich = tm.IsAlumniBereich,
                            IsPhaseActive = tm.Modul.StudiumFachPhaseModuls!.Any(m => m.StudiumFachPhase.Beginn <= DateTime.Now && m.StudiumFachPhase.Ende > DateTime.Now),
                            VideoPlayerDatenSchutzTemplateId = tm.Modul.VideoPlayerTemplateId,
                            ModulDatenSchutzCondition = tm.Modul.ModulDatenschutzStandard != null ? new ModulDatenschutzStandardUpdateModel(tm.Modul.ModulDatenschutzStandard) : null,
                        }).ToListAsync();

        return result;
    }


    /// <summary>
    /// Loads one participant module that has a start date and decides whether it lies in a booking
    /// period. It then fills either full lists or only counts from this service and others,
    /// depending on loadDetails.
    /// </summary>
    public async Task<TeilnehmerModulDetailsViewModel?> GetTeilnehmerModulDetails(Guid teilnehmerModulId, bool loadDetails = true)
    {
        using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        // SingleOrDefaultAsync throws if more than one row matches the ID. ModulTypId falls back
        // to 1 when null. KursDokIds collects the course documents whose
        // TemplateStudiengangModulId equals this module's ModulID, and ModulDokIds collects the
        // documents of all its lesson templates, both as sets.
        var teilnehmerModul = await verwaltungsContext.TeilnehmerModules.Where(tm => tm.TeilnehmerModulID == teilnehmerModulId
                        && tm.StartDatum != null
                        ).Select(tm => new TeilnehmerModulDetailsViewModel
                        {
                            Beschreibung = tm.Modul.Beschreibung,
                            KursKey = tm.KURSKEY,
                            ModulId = tm.ModulID,
                            ModulTyp = tm.ModulTyp.Beschreibung,
                            ModulTypId = tm.ModulTypId ?? 1,
                            ModulStartDatum = (DateTime)tm.StartDatum!,
                            Note = tm.Note,
                            Punkte = tm.CreditPoints,
                            Studid = (int)tm.STUDID!,
                            TeilnehmerModulId = tm.TeilnehmerModulID,
                            ModulTitel = tm.Modul.ModulName,
                            KursDokIds = tm.StudentKur.KURSKEYNavigation.KursDokumentes.Where(a => a.TemplateStudiengangModulId == tm.ModulID).Select(a => a.KursDokId).ToHashSet(),
                            ModulDokIds = tm.Modul.ModulLehreinheitens.SelectMany(s => s.ModulLehreinheitTemplate.ModulDokumentes).Select(d => d.IDDokument).ToHashSet(),
                            StammModulId = tm.Modul.ModulVersionVersionModul.StammModulId,
                            HasModulAbschlusspruefung = verwaltungRepository.Settings.UseModulAbschlusspruefung && tm.Modul.ModulLZs.Any(a => a.LeistungsartID == 2),
                            ModulAbschlusspruefungSeminarId = verwaltungRepository.Settings.UseModulAbschlusspruefung ? tm.Modul.ModulLZs.Where(s => s.LeistungsartID == 2).SelectMany(a => a.ModulLZDetails.Where(m => m.SeminarTemplateDetailId != null).Select(m => m.SeminarTemplateId)).FirstOrDefault() : null
                        }).SingleOrDefaultAsync();
        // Only a found module gets its booking-period flag and its lists or counts; a null result
        // skips every follow-up query.
        if (teilnehmerModul is not null)
        {
            // A future start date on a module of type 2, in a degree programme flagged for
            // university statistics, is the only case that checks the booking periods. Every other
            // module counts as inside a booking period.
            if (teilnehmerModul.ModulStartDatum is var start && start > DateTime.Today && teilnehmerModul.ModulTypId == 2
                && verwaltungsContext.Kurs.Where(a => a.KURSKEY == teilnehmerModul.KursKey).Select(a => a.STUDGANGKEYNavigation.FuerHochschulstatistik).FirstOrDefault() == true)
            {
                // Every booking period is loaded and checked in memory.
                var buchungsZeitraeume = verwaltungsContext.Buchungszeitraums.ToList();
                teilnehmerModul.IsInBuchungszeitraum = IsInBuchungszeitraum(buchungsZeitraeume);
            }
            else
            {
                teilnehmerModul.IsInBuchungszeitraum = true;
            }

            // Both branches load the lecturer list. The count branch derives CountModulDozenten
            // from that list instead of running a separate count.
            if (loadDetails)
            {
                // All these calls are made before any of them is awaited, so their work can
                // overlap.
                var modulLehreinheiten = modulService.GetTeilnehmerModulLehreinheiten(teilnehmerModul.Studid, teilnehmerModul.KursKey, teilnehmerModul.ModulId);
                var modulLeistungen = teilnehmerLernziele.GetTeilnehmerLeistungenFromStudiumLzModuleAsync(teilnehmerModul.Studid, teilnehmerModul.KursKey, teilnehmerModulId);
                var modulDozenten = modulService.GetTeilnehmerModulDozentenAsync(teilnehmerModul);
                var modulVeranstaltungen = GetGebuchteTeilnehmerEventsAsync(teilnehmerModul.Studid, teilnehmerModul.KursKey, teilnehmerModulId);
                // This task itself loads templates, settings and booked events in sequence, so it
                // repeats the booked-event query of the task above.
                var modulBuchbareVeranstaltungen = GetBuchbareTeilnehmerEventsAsync(teilnehmerModul.Studid, teilnehmerModul.KursKey, teilnehmerModulId);
                var modulDozentDokumente = modulService.GetModulDozentDokumente(teilnehmerModul.ModulId);
                // The tasks run at the same time, and each method opens its own context. The calls
                // made in this class create their own contexts, so they do not share this one.
                await Task.WhenAll(modulLehreinheiten, modulLeistungen, modulDozenten, modulVeranstaltungen, modulBuchbareVeranstaltungen);

                // The awaited tasks have completed, so these Result reads return at once.
                teilnehmerModul.StudiumLehreinheiten = modulLehreinheiten.Result;
                teilnehmerModul.StudiumLeistungen = modulLeistungen.Result;
                teilnehmerModul.ModulDozenten = modulDozenten.Result;
                teilnehmerModul.ModulVeranstaltungen = modulVeranstaltungen.Result;
                teilnehmerModul.ModulVeranstaltungenBuchbar = modulBuchbareVeranstaltungen.Result;
                // modulDozentDokumente is not in the Task.WhenAll above, so this .Result blocks
                // the thread until it finishes, if it has not already.
                teilnehmerModul.DozentenDokumente = modulDozentDokumente.Result;

            }
            else
            {
                // The string "l" is passed through exactly as it stands.
                var countLehreinheitenTask = modulService.CountTeilnehmerModulLehreinheiten(teilnehmerModul, "l");
                var countLeistungenTask = teilnehmerLernziele.CountTeilnehmerLeistungenFromStudiumLzModuleAsync(teilnehmerModul.Studid, teilnehmerModul.KursKey, teilnehmerModulId);
                var countVeranstaltungenTask = CountGebuchteTeilnehmerEventsAsync(teilnehmerModul.Studid, teilnehmerModul.KursKey, teilnehmerModulId);
                // The count uses the default campusRolle and no seminar forms, the same as the
                // list call in the other branch.
                var countBuchbareVeranstaltungenTask = CountBuchbareTeilnehmerEventsAsync(teilnehmerModul.Studid, teilnehmerModul.KursKey, teilnehmerModulId);
                var modulDozenten = modulService.GetTeilnehmerModulDozentenAsync(teilnehmerModul);
                var countModulDozentDokumtenteTask = modulService.CountModulDozentDokumente(teilnehmerModul.ModulId);

                await Task.WhenAll(countLehreinheitenTask, countLeistungenTask, modulDozenten, countVeranstaltungenTask, countBuchbareVeranstaltungenTask);
                teilnehmerModul.CountLehreinheiten = countLehreinheitenTask.Result;
                teilnehmerModul.CountLeistungen = countLeistungenTask.Result;
                teilnehmerModul.ModulDozenten = modulDozenten.Result;
                teilnehmerModul.CountModulDozenten = teilnehmerModul.ModulDozenten.Count;
                teilnehmerModul.CountModulVeranstaltungen = countVeranstaltungenTask.Result;
                teilnehmerModul.CountModulveranstaltungenBuchbar = countBuchbareVeranstaltungenTask.Result;
                // countModulDozentDokumtenteTask is not in the Task.WhenAll above, so this .Result
                // blocks the thread until it finishes, if it has not already.
                teilnehmerModul.CountDozentenDokumente = countModulDozentDokumtenteTask.Result;
            }

        }

        // An unknown ID, or a module with no start date, returns an empty view model instead of
        // null. Callers cannot tell "not found" apart by null.
        return teilnehmerModul ?? new TeilnehmerModulDetailsViewModel();
    }

    /// <summary>
    /// Reads the booking-deadline settings of the study programme behind the participant's
    /// enrollment in the course, following the path from enrollment to course to study programme.
    /// </summary>
    private async Task<(bool UseModulFrist, int? ModulFristTage, bool UseBuchungsfrist, DateTime? BuchungsfristVon, DateTime? BuchungsfristBis, int? BuchungsfristTage)> GetStudiengangSettingsForBuchbareSeminareQuery(int studid, string kursKey)
    {

        using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Only the six setting columns are selected, so no entities are loaded.
        // FirstOrDefaultAsync uses the first enrollment row that matches.
        var studiengangSettings = await (from s in verwaltungsContext.StudentKur
                                         where s.KURSKEY == kursKey && s.STUDID == studid
                                         select new
                                         {
                                             s.KURSKEYNavigation.STUDGANGKEYNavigation.UseSeminarbuchungsfrist,
                                             s.KURSKEYNavigation.STUDGANGKEYNavigation.BuchungsfristTage,
                                             s.KURSKEYNavigation.STUDGANGKEYNavigation.BuchungsfristVon,
                                             s.KURSKEYNavigation.STUDGANGKEYNavigation.BuchungsfristBis,
                                             s.KURSKEYNavigation.STUDGANGKEYNavigation.UseSeminarbuchungsmodulfrist,
                                             s.KURSKEYNavigation.STUDGANGKEYNavigation.SeminarBuchungsfristModulFristTage
                                         }).FirstOrDefaultAsync();
        // If the participant is not enrolled in the course, both deadline switches are off and
        // every deadline value is null.
        return (UseModulFrist: studiengangSettings?.UseSeminarbuchungsmodulfrist ?? false, ModulFristTage: studiengangSettings?.SeminarBuchungsfristModulFristTage, UseBuchungsfrist: studiengangSettings?.UseSeminarbuchungsfrist ?? false, BuchungsfristVon: studiengangSettings?.BuchungsfristVon, BuchungsfristBis: studiengangSettings?.BuchungsfristBis, BuchungsfristTage: studiengangSettings?.BuchungsfristTage);


    }

}
