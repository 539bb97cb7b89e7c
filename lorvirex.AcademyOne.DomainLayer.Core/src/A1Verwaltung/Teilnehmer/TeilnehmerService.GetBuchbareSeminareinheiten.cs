/*
 * Builds the list of seminar templates a participant can book in a course, each with its bookable
 * dated sessions attached. The template list and the course settings load in parallel. Their
 * results feed one database query, which applies the confirmation, institute, booking-window and
 * per-form lead-time filters. Under the newer deadline setting, in-memory filters against the
 * participant's modules follow. The surviving sessions then receive venues and details from the
 * event service and, for templates tied to a module, a colour and group box. The templates are
 * returned with their sessions.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
    using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
    using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
    using lorvirex.AcademyOne.Models.Core.Verwaltung;
    using Microsoft.EntityFrameworkCore;

    public partial class TeilnehmerService
    {
        /// <summary>
        /// The result is the template list from GetBuchbareSeminartemplates, with each template's
        /// TeilnehmerSeminareinheiten replaced by the sessions that pass every filter below.
        /// Templates whose module is unique are left out.
        /// </summary>
        public async Task<List<SeminarViewModel>> GetBuchbareSeminareinheitenAsync(int studid, string kursKey, int teilnehmerModulId, int? campusRolle, List<int> seminarFormen)
        {
            // The context is disposed at the end of the method, so the query at 83 is only used
            // inside it.
            using var a1VerwaltungContext = await this.a1VerwaltungContextFactory.CreateDbContextAsync();
            // Every query here only reads, so change tracking is switched off for the whole
            // context.
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // These two lookups do not depend on each other, so they run concurrently. Reading
            // .Result after Task.WhenAll does not block.
            var buchbareSeminartemplatesTask = this.GetBuchbareSeminartemplates(studid, kursKey, teilnehmerModulId, campusRolle, seminarFormen);
            var getStudiengangSettingsTask = this.GetStudiengangSettingsForBuchbareSeminareQuery(studid, kursKey);

            await Task.WhenAll(buchbareSeminartemplatesTask, getStudiengangSettingsTask);
            var buchbareSeminartemplates = buchbareSeminartemplatesTask.Result;

            var (useNewBuchbarkeitsFrist, anzahlTageVorSeminarbeginn, useBetreuungszeitraum, betreuungVon, betreuungBis, anzahlMonate) = getStudiengangSettingsTask.Result;

            // This is the number of months before a session's start from which it becomes visible.
            // The newer deadline flag switches to the setting for time-limited seminars.
            var anzahlMonateVorBeginnBuchbar = useNewBuchbarkeitsFrist ? this.verwaltungRepository.Settings.MaxFristMonateAnmeldungBefristetesSeminar : this.verwaltungRepository.Settings.MaxFristMonateAnmeldungSeminar;
            // A day count configured for the course overrides the general minimum lead time for
            // registration.
            var fristTageVorBeginnBuchbar = anzahlTageVorSeminarbeginn ?? this.verwaltungRepository.Settings.MinFristTageAnmeldungSeminar;
            var fristTageVorBeginnBuchbarWebinar = this.verwaltungRepository.Settings.MinFristTageAnmeldungWebinar;
            var fristTageVorBeginnBuchbarOnlineSeminar = this.verwaltungRepository.Settings.MinFristTageAnmeldungOnlineSeminar;
            // Sessions of ordinary forms must start strictly after this date. With a lead time of
            // 14, a session starting 14 days from today is already excluded.
            var minDate = DateTime.Today.AddDays(fristTageVorBeginnBuchbar);
            var minDateWebinar = DateTime.Today.AddDays(fristTageVorBeginnBuchbarWebinar);
            var minDateOnlineSeminar = DateTime.Today.AddDays(fristTageVorBeginnBuchbarOnlineSeminar);
            var monateNachOnlineTutorium = this.verwaltungRepository.Settings.AnzahlMonateNachOTEndeBuchbar;
            // The set is used as Contains in the query, so only sessions of the bookable templates
            // are loaded.
            var seminarTemplateIds = buchbareSeminartemplates.Select(st => st.Id).ToHashSet();
            // This snapshot is used for the end-date and visibility checks. The waiting-list
            // counts in the projection read DateTime.Now on their own.
            var heute = DateTime.Now;
            // Only registrations whose course status is in this set count towards
            // AnzahlAngemeldet.
            var statusInclude = new HashSet<string> { "a", "p", "x", "f", "m", "o" };

            // Lead time depends on form. Form 2 uses the webinar minimum and form 10 the
            // online-seminar minimum. Any other form except 7 uses the general minimum. Form 7
            // with an end date stays bookable until AnzahlMonateNachOTEndeBuchbar months after
            // that end. The visibility filter subtracts the month window from the start. With 6
            // months, a session starting in seven months is still hidden. The waiting-list counts
            // include only reservations that have not expired, split by whether a student id is
            // set. The Betreuungszeitraum check treats a missing bound as open.
            var teilnehmerSeminareinheiten = await a1VerwaltungContext.SeminarEinheits.Where(se =>
                se.DatumBestaetigt == true &&
                se.OrtBestaetigt == true &&
                se.DatumVon.HasValue &&
                se.IDSeminarTemplate.HasValue &&
                se.SeminarFormID.HasValue)
            .Where(se => se.IDSeminarTemplateNavigation.Institut == this.verwaltungRepository.Institut.INSTITUTID)
            .Where(se => seminarTemplateIds.Contains(se.IDSeminarTemplate!.Value))
            .Where(se =>
                (se.SeminarFormID != 2 && se.SeminarFormID != 7 && se.SeminarFormID != 10) ? se.DatumVon!.Value > minDate :
                se.SeminarFormID == 2 ? se.DatumVon!.Value > minDateWebinar :
                se.SeminarFormID == 10 ? se.DatumVon!.Value > minDateOnlineSeminar :
                se.SeminarFormID == 7 && se.DatumBis.HasValue ? se.DatumBis.Value.AddMonths(monateNachOnlineTutorium) > heute :
                se.DatumBis!.Value > heute)
            .Where(se => se.DatumVon!.Value.AddMonths(-anzahlMonateVorBeginnBuchbar) <= heute)
            .Select(s => new TeilnehmerSeminarEinheitViewModel
            {
                AnzahlAngemeldet = s.StudentSeminars.Where(s => (s.NurUnterlagen ?? false) == false && statusInclude.Contains(s.StudentKur.StatusID)).Count(s => s.bestaetigt == true),
                AnzahlWarteliste = s.StudentSeminarReservierungs.Count(c => c.AblaufDatum > DateTime.Now && c.STUDID != null),
                AnzahlWartelisteExtern = s.StudentSeminarReservierungs.Count(c => c.AblaufDatum > DateTime.Now && c.STUDID == null),
                AufWarteListe = s.StudentSeminarReservierungs.Any(ss => ss.STUDID == studid && ss.KURSKEY == kursKey),
                AufWarteListeSeminar = s.StudentSeminarReservierungs.Any(ss => ss.STUDID == studid && ss.KURSKEY == kursKey && ss.SeminarEinheit.IDSeminarTemplate == s.IDSeminarTemplate),
                MaxTeilnehmer = s.MaxTeilnehmer ?? 0,
                MaxTeilnehmerExtern = s.Restplaetze ?? 0,
                Beschreibung = s.Beschreibung,
                BeschreibungAnzeigen = s.HasBeschreibung ?? false,
                BuchbarNurUnterlagenGesperrt = s.IDSeminarTemplateNavigation.NurUnterlagenBuchenGesperrt ?? false,
                Von = s.DatumVon ?? DateTime.MaxValue,
                Bis = s.DatumBis,
                Freigabe = s.DatumBestaetigt ?? false,
                MonateVorBeginnBuchbar = anzahlMonateVorBeginnBuchbar,
                OrtFreigabe = s.OrtBestaetigt ?? false,
                OrtId = s.OrtID,
                SeminarTemplateId = s.IDSeminarTemplate!.Value,
                SeminarEinheitId = s.SemEinheitID,
                TerminFreigabe = s.TerminBestaetigt ?? false,
                Titel = s.SeminarTitel!,
                SeminarFormId = s.SeminarFormID ?? 1,
                SeminarTyp = s.SeminarForm!.Name,
                VeranstaltungInBetreuungszeitraum = useBetreuungszeitraum
                    ? betreuungVon.GetValueOrDefault(DateTime.MinValue) <= s.DatumVon.GetValueOrDefault(DateTime.MaxValue) && betreuungBis.GetValueOrDefault(DateTime.MaxValue) >= s.DatumVon.GetValueOrDefault(DateTime.MaxValue)
                    : true,
            })
            .OrderBy(s => s.Von)
            .ToListAsync();

            // This stays a deferred query. Each of the three filters below issues its own database
            // round trip.
            var teilnehmser = a1VerwaltungContext.TeilnehmerModules.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey);

            // Module-based filtering only applies under the newer deadline setting. Otherwise
            // every session from the query is kept.
            if (useNewBuchbarkeitsFrist)
            {
                // A null month count counts as 0. With 3 months, a module starting in 5 months
                // still lies outside its booking window, so its seminars are removed at 89.
                var module = teilnehmser.Where(tm => tm.StartDatum.HasValue && tm.StartDatum!.Value.AddMonths(-(anzahlMonate ?? 0)) > DateTime.Now);
                var seminareAusserhalbDerBuchungsfristen = module.SelectMany(m => m.Modul.ModulSeminares.Select(s => s.TemplateSeminarID)).ToHashSet();
                teilnehmerSeminareinheiten = teilnehmerSeminareinheiten.Where(t => !seminareAusserhalbDerBuchungsfristen.Contains(t.SeminarTemplateId)).ToList();

                // Only sessions whose template belongs to a module with a start date survive 98. A
                // session survives if it starts before that module's start or ends after it. A
                // session without an end is judged by its start alone.
                var module2 = teilnehmser.Where(tm => tm.StartDatum.HasValue);
                var seminarStartdatums = module2.Select(tm => new
                {
                    templateIds = tm.Modul.ModulSeminares.Select(a => a.TemplateSeminarID),
                    tm.StartDatum
                }).ToList();

                teilnehmerSeminareinheiten = teilnehmerSeminareinheiten.Where(t => seminarStartdatums.Any(st => st.templateIds.Contains(t.SeminarTemplateId) && (t.Von < st.StartDatum || t.Bis > st.StartDatum))).ToList();

                // Modules with positive credit points count as passed, and sessions of their
                // seminars are dropped.
                var module3 = teilnehmser.Where(tm => tm.CreditPoints.HasValue && tm.CreditPoints.Value > 0);

                var seminareBestandenerModule = module3.SelectMany(m => m.Modul.ModulSeminares.Select(s => s.TemplateSeminarID)).ToHashSet();
                teilnehmerSeminareinheiten = teilnehmerSeminareinheiten.Where(t => !seminareBestandenerModule.Contains(t.SeminarTemplateId)).ToList();
            }


            // The set holds session ids, not template ids, and only for forms other than 1. These
            // are the sessions whose venue is requested.
            var ohneSeminarTemplateId = teilnehmerSeminareinheiten.Where(s => s.SeminarFormId != 1).Select(s => s.SeminarEinheitId).ToHashSet();
            var mitSeminarTemplateId = teilnehmerSeminareinheiten.Select(s => s.SeminarTemplateId).ToHashSet();

            var seminarOrtTask = this.veranstaltungsService.GetSeminarOrteAsync(ohneSeminarTemplateId);
            // Details are fetched per template and shared by all sessions of that template.
            var seminarDetailsTask = this.veranstaltungsService.GetSeminarEinheitDetailsAsync(mitSeminarTemplateId);

            await Task.WhenAll(seminarOrtTask, seminarDetailsTask);

            var seminarOrte = seminarOrtTask.Result;

            teilnehmerSeminareinheiten.ForEach(s => s.Ort = seminarOrte.GetSeminarOrt(s.SeminarEinheitId));

            var seminarDetails = seminarDetailsTask.Result;

            // A template missing from the details result gets the default value instead of
            // throwing.
            teilnehmerSeminareinheiten.ForEach(s => s.SeminarDetails = seminarDetails.GetValueOrDefault(s.SeminarTemplateId));

            // Colour and grouping are only assigned to sessions whose Module matches a
            // module-bound template.
            buchbareSeminartemplates.ForEach(t =>
            {
                if (t.Module is { } module)
                {
                    var einheitenZuModul = teilnehmerSeminareinheiten.Where(x => x.Module?.ModulId == module.ModulId);

                    if (einheitenZuModul.Any())
                    {
                        // Empty Pak values are skipped and the rest are upper-cased. Grouping is
                        // therefore case-insensitive.
                        var paknummern = einheitenZuModul.Where(x => !string.IsNullOrEmpty(x.Pak)).Select(x => (x.Pak?.ToUpper(), x.SeminarTemplateId)).ToList();

                        // Each upper-cased Pak maps to an array of template ids. Its length and
                        // positions become box size and index at 162.
                        var paknummerZuGruppe = paknummern.ToGroupLookup();

                        // This inverts the lookup so each template id finds the Pak of its own
                        // group.
                        var eigeneGruppeTemplateId = paknummerZuGruppe.SelectMany(x => x.Value.Select(y => (x.Key, y))).ToDictionary(x => x.y, x => x.Key);

                        foreach (var einheit in einheitenZuModul)
                        {
                            // The first matching rule sets the colour, in this order: Klausur
                            // turns white; a required session turns green, dark when Ime is true;
                            // Wahl1 turns light red; Wahl2 turns dark red; otherwise black.
                            var farbe = ModulFarbe.SchwarzDefault;

                            if (einheit.SeminarTyp == "Klausur")
                            {
                                farbe = ModulFarbe.Weiss;
                            }
                            else if (einheit.Pflicht)
                            {
                                farbe = einheit.Ime == true ? ModulFarbe.GruenDunkel : ModulFarbe.GruenHell;
                            }
                            else if (einheit.Wahl1 == true)
                            {
                                farbe = ModulFarbe.RotHell;
                            }
                            else if (einheit.Wahl2 == true)
                            {
                                farbe = ModulFarbe.RotDunkel;
                            }

                            if (einheit.Pak != null)
                            {
                                // A Pak that is empty is absent from the lookup, so such a session
                                // gets no group at all.
                                if (paknummerZuGruppe.TryGetValue(einheit.Pak.ToUpper(), out var paknummernZusammenhang))
                                {
                                    // Boxindex is -1 when the template id is not in the group
                                    // array, since Array.IndexOf returns that for a miss.
                                    einheit.VeranstaltungsGruppe = new ModulVeranstaltungsGruppe
                                    {
                                        Boxgroesse = paknummernZusammenhang.Length,
                                        Boxindex = Array.IndexOf(paknummernZusammenhang, einheit.SeminarTemplateId),
                                        Farbe = farbe,
                                        GruppeTemplateId = eigeneGruppeTemplateId.GetValueOrDefault(einheit.SeminarTemplateId, einheit.SeminarTemplateId),
                                    };
                                }
                            }
                            else
                            {
                                // A session without a Pak forms a group of one box, keyed by its
                                // own template.
                                einheit.VeranstaltungsGruppe = new ModulVeranstaltungsGruppe
                                {
                                    Farbe = farbe,
                                    Boxgroesse = 1,
                                    Boxindex = 0,
                                    GruppeTemplateId = einheit.SeminarTemplateId,
                                };
                            }
                        }
                    }
                }
            });

            // Each template carries its own sessions, with the venue, details and group set above.
            buchbareSeminartemplates.ForEach(t => t.TeilnehmerSeminareinheiten = teilnehmerSeminareinheiten.Where(s => s.SeminarTemplateId == t.Id).ToList());

            // A template tied to a module with ModulEindeutig set to true is dropped from the
            // result.
            var result = buchbareSeminartemplates.Where(s => s.Module == null || s.Module.ModulEindeutig == false).ToList();

            return result;
        }
    }
}
