/*
 * Decides whether a participant passes a module and, if the module is graded, computes its grade,
 * writing every outcome into the passed-in view model instead of throwing. Control runs through a
 * fixed chain: attribute validation, module prerequisites, completion criteria loaded from the
 * database, minimum attendance per event form, then grading. Ungraded learning-goal groups must
 * each reach their required number of passed goals, and graded groups add their best-rated goals,
 * weighted by percent, to one running module grade. A failed check stores an Exception on the
 * model and returns at once, so later fields keep the values the caller supplied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerLernziele
    {
        /// <summary>
        /// Berechnet die Modulnote anhand der Bewertungen des TN und Modulvorgaben.
        /// </summary>
        public async Task<TeilnehmerModulModulNotenberechnungViewModel> CalculateModulNote(TeilnehmerModulModulNotenberechnungViewModel tnModulnotenBerechnung)
        {
            // prüfen ob Objekt korrekt übergeben wurde
            ValidationContext context = new ValidationContext(tnModulnotenBerechnung);
            // Collects every validation message so all of them can go into a single exception
            // text.
            List<ValidationResult>
                resultsValide = new List<ValidationResult>(); // Liste der Validierungsergebnisse

            // Validieren des Objekts
            bool isValid = Validator.TryValidateObject(tnModulnotenBerechnung, context, resultsValide, true);
            // The true argument makes the validator check all attribute rules on every property,
            // not only the Required ones.
            if (!isValid)
            {
                // Joins all results with " | ", so the message is complete even though the loop
                // below returns on its first pass.
                string resultsAsString = string.Join(" | ", resultsValide);
                foreach (ValidationResult result in resultsValide)
                {
                    tnModulnotenBerechnung.Exception = new Exception($"Das übergebene Objekt war ungültig: \"{resultsAsString}\"");
                    return tnModulnotenBerechnung;
                }
            }

            // prüfen ob Voraussetzungen erfüllt sind
            bool vorbedingungErfuellt = await CheckModulVoraussetzungen(tnModulnotenBerechnung.ModulId, tnModulnotenBerechnung.Studid, tnModulnotenBerechnung.KursKey);
            // On unmet prerequisites the method returns before the completion criteria are loaded
            // or any grade is computed.
            if (!vorbedingungErfuellt)
            {
                tnModulnotenBerechnung.Exception = new Exception($"Die Voraussetzungen für das Modul \"{tnModulnotenBerechnung.Modulname}\" wurden noch nicht erfüllt.");
                return tnModulnotenBerechnung;
            }

            // Modulabschlusskriterien abfragen
            List<ModulAbschlusskriterium> modulAbschlusskriterienFromDB = await GetModulAbschlusskriterien(tnModulnotenBerechnung.ModulId);

            // Holds the thresholds read from the criteria rows. A percentage left at zero means
            // that event form has no attendance requirement below.
            AbschlusskriterienViewModel abschlusskriterienViewModel = new();

            // Rows are applied in list order, so a duplicate percentage criterion overwrites the
            // earlier one, while container template ids accumulate.
            modulAbschlusskriterienFromDB.ForEach(abschlussKriterium =>
            {
                // Rows without a criterion type or with a blank value are ignored rather than
                // treated as zero.
                if (abschlussKriterium.Kriterium.HasValue && !string.IsNullOrWhiteSpace(abschlussKriterium.KriteriumWert))
                {
                    // Criterion values outside the five handled cases fall through the switch and
                    // have no effect.
                    switch ((AbschlussKriterium)abschlussKriterium.Kriterium.Value)
                    {
                        case AbschlussKriterium.SeminarTeilnahme:
                            // float.Parse uses the current culture, so whether "2.5" or "2,5" is
                            // accepted depends on the thread culture. A non-numeric value throws,
                            // and the exception leaves the async method uncaught.
                            abschlusskriterienViewModel.MindestSeminarTeilnahmeProzent = float.Parse(abschlussKriterium.KriteriumWert);
                            break;

                        case AbschlussKriterium.WebinarTeilnahme:
                            abschlusskriterienViewModel.MindestWebinarTeilnahmeProzent = float.Parse(abschlussKriterium.KriteriumWert);
                            break;

                        case AbschlussKriterium.LeistungBestanden:
                            // The value is read as an integer flag: "0" gives false and any other
                            // integer, such as "1" or "2", gives true.
                            abschlusskriterienViewModel.AlleLeistungenBestanden = Convert.ToBoolean(int.Parse(abschlussKriterium.KriteriumWert));
                            break;

                        case AbschlussKriterium.AbschlussContainerSeminarTeilnahme:
                            // Unlike the percentage cases, a non-integer template id is skipped
                            // silently instead of throwing.
                            if (int.TryParse(abschlussKriterium.KriteriumWert, out int seminarTemplateID))
                            {
                                abschlusskriterienViewModel.AbschlussContainerSeminarTeilnahmeTemplateId.Add(seminarTemplateID);
                            }
                            break;

                        case AbschlussKriterium.DigitalesSeminarTeilnahme:
                            abschlusskriterienViewModel.MindestDigialSeminarTeilnahmeProzent = float.Parse(abschlussKriterium.KriteriumWert);
                            break;
                    }
                }
            });

            // Only configured container templates are checked for attendance. The result is stored
            // on the model and does not stop the run here.
            if (abschlusskriterienViewModel.AbschlussContainerSeminarTeilnahmeTemplateId.Any())
            {
                tnModulnotenBerechnung.AbschlussContainerSeminarTeilnahmen = await CheckVeranstaltungsTeilnahme(tnModulnotenBerechnung.Studid, tnModulnotenBerechnung.KursKey, abschlusskriterienViewModel.AbschlussContainerSeminarTeilnahmeTemplateId);
            }
            else
            {
                // Without any container template the container attendance counts as fulfilled.
                tnModulnotenBerechnung.AbschlussContainerSeminarTeilnahmen = true;
            }

            // Seminarteilnahme prüfen
            tnModulnotenBerechnung.Seminarteilnahme = abschlusskriterienViewModel.MindestSeminarTeilnahmeProzent > 0
                ? await CalculateVeranstaltungsTeilnahme(tnModulnotenBerechnung.Studid, tnModulnotenBerechnung.KursKey, SeminarFormen.Seminar, tnModulnotenBerechnung.TeilnehmerModulId) >= abschlusskriterienViewModel.MindestSeminarTeilnahmeProzent
                : true;

            // Attendance is computed only when a minimum above zero exists, and it passes when it
            // is at least that minimum. For example, a minimum of 80 with 75 computed gives false
            // and returns here, before webinars and digital seminars are looked at.
            if (!tnModulnotenBerechnung.Seminarteilnahme)
            {
                tnModulnotenBerechnung.Exception = new Exception($"Modul \"{tnModulnotenBerechnung.Modulname}\" : Die benötigte Mindestteilnahme an Seminaren wurde nicht erreicht!");
                return tnModulnotenBerechnung;
            }

            // Webinarteilnahme prüfen
            tnModulnotenBerechnung.Webinarteilnahme = abschlusskriterienViewModel.MindestWebinarTeilnahmeProzent > 0
                ? await CalculateVeranstaltungsTeilnahme(tnModulnotenBerechnung.Studid, tnModulnotenBerechnung.KursKey, SeminarFormen.Webinar, tnModulnotenBerechnung.TeilnehmerModulId) >= abschlusskriterienViewModel.MindestWebinarTeilnahmeProzent
                : true;

            // Webinar attendance is checked only after seminar attendance passed, so on a seminar
            // failure this flag keeps the caller's value.
            if (!tnModulnotenBerechnung.Webinarteilnahme)
            {
                tnModulnotenBerechnung.Exception = new Exception($"Modul \"{tnModulnotenBerechnung.Modulname}\" : Die benötigte Mindestteilnahme an Webinaren wurde nicht erreicht!");
                return tnModulnotenBerechnung;
            }

            // Digitales Seminarteilnahme prüfen
            tnModulnotenBerechnung.DigitalesSeminarteilnahme = abschlusskriterienViewModel.MindestDigialSeminarTeilnahmeProzent > 0
                ? await CalculateVeranstaltungsTeilnahme(tnModulnotenBerechnung.Studid, tnModulnotenBerechnung.KursKey, SeminarFormen.DigitalesSeminar, tnModulnotenBerechnung.TeilnehmerModulId) >= abschlusskriterienViewModel.MindestDigialSeminarTeilnahmeProzent
                : true;

            // Last attendance gate. Grading below starts only when all three attendance checks
            // passed or were not required.
            if (!tnModulnotenBerechnung.DigitalesSeminarteilnahme)
            {
                tnModulnotenBerechnung.Exception = new Exception($"Modul \"{tnModulnotenBerechnung.Modulname}\" : Die benötigte Mindestteilnahme an den digitalen Seminaren wurde nicht erreicht!");
                return tnModulnotenBerechnung;
            }

            // ##############################################################################
            // Notenberechnung
            // ##############################################################################

            List<ModulLzModulnotenberechnungViewModel> lernzielGruppenMitEndnote = tnModulnotenBerechnung.ModulLernziele.Where(mlz => mlz.Endnote == true).ToList();
            // Groups whose Endnote flag is false must only be passed. Groups whose flag is true
            // also produce the grade.
            List<ModulLzModulnotenberechnungViewModel> lernzielGruppenOhneEndnote = tnModulnotenBerechnung.ModulLernziele.Where(mlz => mlz.Endnote == false).ToList();

            // Chooses between converting points to a university grade, where lower is better and
            // above 4 fails, and using ratings directly, where above 4 passes.
            Notenschluessel notenschluessel = tnModulnotenBerechnung.Notenschluessel;

            bool alleLernzielGruppenImModulBestanden = false;
            bool endnoteLernzielNichtBestanden = false;
            bool berechnungOk = true;
            bool alleLernzielOhneEndNoteBestanden = true;

            // Stays null until the first graded goal adds its weighted share, and each such goal
            // adds to the same sum across all graded groups.
            double? modulNote = null;

            // Ablauf:
            // (1) Alle Lernzielgruppen durchgehen, die nicht als ENDNOTE markiert sind und prüfen ob jeweils genug bestanden sind
            // (2) Alle Lernzielgruppen durchgehen und ggf. die ENDNOTE berechnen
            // (3) Sonderfälle prüfen: Modul bestanden ohne Note etc.

            // (1) Prüfung: Sind alle Lernzielgruppen bestanden?
            foreach (ModulLzModulnotenberechnungViewModel modulLzViewModelItem in lernzielGruppenOhneEndnote)
            {
                // prüfen ob auch alle TN-Lernziele angelegt wurden
                if (tnModulnotenBerechnung.StudiumLzModule.Where(slzm => slzm.ModulLzId == modulLzViewModelItem.ModulLzId).Count() != modulLzViewModelItem.ModulLzDetails.Count)
                {
                    // The participant's goal rows for this group must match the group's detail
                    // count one to one. For example, 3 details but 2 rows aborts before any pass
                    // check.
                    tnModulnotenBerechnung.Exception = new Exception($"Die Anzahl der Lernziele ({tnModulnotenBerechnung.StudiumLzModule.Count}) stimmt nicht mit der Anzahl an Lernzielen in den Modullernzielen ({modulLzViewModelItem.ModulLzDetails.Count}) überein. Der Teilnehmer sollte synchronisiert werden.");
                    return tnModulnotenBerechnung;
                }

                // prüfen ob min. "Erforderlich" Lernziele bestanden sind
                if (tnModulnotenBerechnung.StudiumLzModule.Where(slzm => slzm.ModulLzId == modulLzViewModelItem.ModulLzId && slzm.Bestanden == true).ToList().Count < modulLzViewModelItem.Erforderlich)
                {
                    // Reached when fewer than Erforderlich goals of the group are passed, for
                    // example 1 passed with 2 required. The first such group ends the method.
                    tnModulnotenBerechnung.AlleLernzieleBestanden = false;
                    alleLernzielOhneEndNoteBestanden = false;
                    tnModulnotenBerechnung.Exception = new Exception($"Modul \"{tnModulnotenBerechnung.Modulname}\" : Lernzielgruppe {modulLzViewModelItem.ModulLzId} {modulLzViewModelItem.Bezeichnung} wurde nicht bestanden.");
                    return tnModulnotenBerechnung;
                }
                else
                {
                    // Set again after each passing group. With no ungraded groups this flag keeps
                    // the value the caller passed, which then decides the goal filter in step (2).
                    tnModulnotenBerechnung.AlleLernzieleBestanden = true;
                }
            }

            // (2) Prüfung: Sind alle Lernzielgruppen durchgespielt worden und wenn das Modul bestanden ist, ggf. die Endnote berechnen
            foreach (ModulLzModulnotenberechnungViewModel lernzielgruppe in lernzielGruppenMitEndnote)
            {
                // wenn die Gruppe mit der Endnote markiert ist, ist es möglich, dass evtl. auch Andere hoch genug bewertet werden müssen. Hier wird gefordert, dass N Lernziele der Lernzielgruppe bestanden sein müssen.

                // prüfen ob auch alle TN-Lernziele angelegt wurden
                if (tnModulnotenBerechnung.StudiumLzModule.Where(slzm => slzm.ModulLzId == lernzielgruppe.ModulLzId).Count() != lernzielgruppe.ModulLzDetails.Count)
                {
                    // Same completeness rule as in step (1), applied to each graded group.
                    tnModulnotenBerechnung.Exception = new Exception($"Die Anzahl der Lernziele stimmt nicht mit der Anzahl an Lernzielen in den Modullernzielen überein. Der Teilnehmer sollte synchronisiert werden.");
                    return tnModulnotenBerechnung;
                }

                // prüfen, ob überhaupt noch Lernzielgruppen bestanden werden müssen
                List<StudiumLzModulnotenberechnungViewModel> modulLernzielListe = tnModulnotenBerechnung.StudiumLzModule
                .Where(slzm => slzm.ModulLzId == lernzielgruppe.ModulLzId && slzm.Bewertung.HasValue && (tnModulnotenBerechnung.AlleLernzieleBestanden ? slzm.Bestanden : slzm.Bewertung.HasValue == true))
                .ToList();
                // The list built above holds only rated goals. When AlleLernzieleBestanden is true
                // it takes only passed ones, otherwise any rated goal counts toward Erforderlich.
                if (modulLernzielListe.Count >= lernzielgruppe.Erforderlich)
                {
                    // Die wichtigsten Lernziele sind die mit der höchsten Bewertung als die in einer Gruppe mit denen das Modul bestanden wird
                    modulLernzielListe
                        .OrderByDescending(o => o.Bewertung)
                        .Take(lernzielgruppe.Erforderlich)
                        .ToList()
                        .ForEach(studiumLzModulViewModelItem =>
                        {
                            // Single throws if no detail, or more than one detail, carries the
                            // goal's detail id.
                            ModulLzDetailModulnotenberechnungViewModel modulLzDetailViewModel =
                                lernzielgruppe.ModulLzDetails.Single(mlzd => mlzd.ModulLzDetailId == studiumLzModulViewModelItem.ModulLzDetailId);

                            // The grade of the highest-numbered attempt that has a grade wins, and
                            // the rating is used only when no attempt has one. Attempts 1 with
                            // 3.0, 2 without a grade and 3 with 2.0 give 2.0. The list filter
                            // ensures Bewertung has a value for the cast.
                            double bewertung = !studiumLzModulViewModelItem.StudiumLzModuleVersuche.Any(n => n.Note.HasValue)
                                ? (double)studiumLzModulViewModelItem.Bewertung
                                : studiumLzModulViewModelItem.StudiumLzModuleVersuche.Where(v => v.Note.HasValue).OrderByDescending(v => v.Versuch).First().Note.Value;
                            if (notenschluessel == Notenschluessel.Hochschule)
                            {
                                // Each selected goal adds grade times weight percent. For example,
                                // grades 2.0 at 60 and 3.0 at 40 give 1.2 + 1.2 = 2.4.
                                float lernzielBewertung = Interessent.Model.Converter.ValueTextConverter.GetHochschulNoteFromPunkte((float)bewertung);
                                modulNote = modulNote.GetValueOrDefault(0) + lernzielBewertung * modulLzDetailViewModel.Gewichtung / 100f;
                                // Wenn Gruppennote mit 5 bewertet wurde, ist dieser Lernbedarf nicht erfüllt > berechnung nicht ok!
                                // A failed goal stays failed; later goals of this or another group do not undo it.
                                endnoteLernzielNichtBestanden |= lernzielBewertung > 4;
                                // The ungraded-groups flag is always true here, because step (1)
                                // returns whenever it turns false.
                                alleLernzielGruppenImModulBestanden = !endnoteLernzielNichtBestanden && alleLernzielOhneEndNoteBestanden;
                            }
                            else
                            {
                                // Version mit neuem Notenschlüssel, keine Umwandlung
                                modulNote = modulNote.GetValueOrDefault(0) + bewertung * modulLzDetailViewModel.Gewichtung / 100;
                                // Recomputed after every goal on the running sum, so the value
                                // left after the last goal counts. Ratings 6 and 4 at 50 percent
                                // each give 3 (false), then 5 (true).
                                alleLernzielGruppenImModulBestanden = modulNote > 4 && alleLernzielOhneEndNoteBestanden;
                            }
                        }
                        );
                }
                else
                {
                    // Fewer qualifying rated goals than required, for example 1 with Erforderlich
                    // 2, ends the method with this group's name in the message.
                    alleLernzielGruppenImModulBestanden = false;
                    berechnungOk = false;
                    tnModulnotenBerechnung.Exception = new Exception($"\"{tnModulnotenBerechnung.Modulname}\":{lernzielgruppe.ModulLzId} {lernzielgruppe.Bezeichnung} wurde nicht bestanden.");
                    return tnModulnotenBerechnung;
                }
                // prüfen ob auch ein praxisbericht abzugeben ist!
                if (tnModulnotenBerechnung.HatPraxisbericht && !tnModulnotenBerechnung.PraxisberichtBestanden)
                {
                    // The report check runs inside the loop, so it happens only when at least one
                    // graded group exists, right after the first such group has been graded.
                    tnModulnotenBerechnung.Exception = new Exception($"Modul \"{tnModulnotenBerechnung.Modulname}\" : Der Praxisbericht wurde noch nicht als bestanden markiert.");
                    return tnModulnotenBerechnung;
                }
            }
            // weitere Prüfung
            if (lernzielGruppenOhneEndnote.Any() == false && lernzielGruppenMitEndnote.Any() == false)
            {
                // ##############################################################################
                // Modul wurde ohne Note bestanden, weder Lernziele noch Leistungsnachweise sind vorhanden
                // ##############################################################################

                tnModulnotenBerechnung.ECTS = tnModulnotenBerechnung.ModulCreditPoints;
                // No learning-goal groups at all: the module passes with its full credit points
                // and Note is left unset.
                tnModulnotenBerechnung.Success = true;
                tnModulnotenBerechnung.SuccessMessage = $"Modul \"{tnModulnotenBerechnung.Modulname}\" wurde bestanden ohne Note und Leistung. ECTS: \"{tnModulnotenBerechnung.ECTS}\"";
            }
            else if (lernzielGruppenMitEndnote.Any() == false && alleLernzielOhneEndNoteBestanden == true)
            {
                // ##############################################################################
                // Modul wurde ohne Note bestanden, es gibt keine Lernzielgruppe mit Finalnote
                // ##############################################################################

                tnModulnotenBerechnung.ECTS = tnModulnotenBerechnung.ModulCreditPoints;
                // Only ungraded groups exist, and all of them passed in step (1), so the module
                // passes without a grade.
                tnModulnotenBerechnung.Success = true;
                tnModulnotenBerechnung.SuccessMessage = $"Modul \"{tnModulnotenBerechnung.Modulname}\" wurde bestanden ohne Note. ECTS: \"{tnModulnotenBerechnung.ECTS}\"";
            }
            else
            {
                // ##############################################################################
                // Modul wird mit Note bewertet, es gibt Lernzielgruppen mit Finalnote
                // ##############################################################################

                if (alleLernzielGruppenImModulBestanden == true)
                {
                    // The university path rounds through the converter, with 5 as fallback when no
                    // grade was summed. The other path rounds to a whole number with Math.Round's
                    // default to-even rule, so 7.6 becomes 8 and 8.5 becomes 8.
                    float roundedModulNote = tnModulnotenBerechnung.Notenschluessel == Notenschluessel.Hochschule
                        ? Interessent.Model.Converter.ValueTextConverter.GetRoundendHochschulNote((float)modulNote.GetValueOrDefault(5))
                        : (int)Math.Round((float)modulNote.GetValueOrDefault(0));

                    // && binds tighter than ||. The university key passes on a rounded grade of at
                    // most 4, and the other key on the unrounded sum above 4, so 4.4 passes even
                    // though it rounds to 4.
                    bool modulBestanden = tnModulnotenBerechnung.Notenschluessel == Notenschluessel.Hochschule && roundedModulNote <= 4 || tnModulnotenBerechnung.Notenschluessel != Notenschluessel.Hochschule && modulNote > 4;

                    // On a pass, ECTS takes the module's credit points, as in the two ungraded
                    // branches.
                    tnModulnotenBerechnung.ECTS = !modulBestanden
                        ? null
                        : tnModulnotenBerechnung.ModulCreditPoints;

                    // On a failed graded module ECTS is null, Note is not written, and Success and
                    // Exception keep their incoming values.
                    if (modulBestanden)
                    {
                        tnModulnotenBerechnung.Note = roundedModulNote;
                        tnModulnotenBerechnung.Success = true;
                        tnModulnotenBerechnung.SuccessMessage = $"Modul \"{tnModulnotenBerechnung.Modulname}\" wurde mit der Note \"{tnModulnotenBerechnung.Note.Value.ToString("f1")}\" bewertet. ECTS: \"{tnModulnotenBerechnung.ECTS}\"";
                    }
                }
                else if (tnModulnotenBerechnung.AlleLernzieleBestanden == false)
                {
                    if (berechnungOk)
                    {
                        // Version mit europaischem Notenschlüssel ==> Umwandlung von Punkt zu Note
                        float roundedModulNote = tnModulnotenBerechnung.Notenschluessel == Notenschluessel.Hochschule
                            ? Interessent.Model.Converter.ValueTextConverter.GetRoundendHochschulNote((float)modulNote.GetValueOrDefault(5))
                            : (int)Math.Round((float)modulNote.GetValueOrDefault(0));

                        // Same pass rule as in the branch above, applied when this branch is
                        // reached with AlleLernzieleBestanden false.
                        bool modulBestanden = tnModulnotenBerechnung.Notenschluessel == Notenschluessel.Hochschule && roundedModulNote <= 4 || tnModulnotenBerechnung.Notenschluessel != Notenschluessel.Hochschule && modulNote > 4;

                        tnModulnotenBerechnung.ECTS = !modulBestanden
                        ? null
                        : tnModulnotenBerechnung.ModulCreditPoints;

                        if (modulBestanden)
                        {
                            tnModulnotenBerechnung.Note = roundedModulNote;
                            tnModulnotenBerechnung.Success = true;
                            tnModulnotenBerechnung.SuccessMessage = $"Modul \"{tnModulnotenBerechnung.Modulname}\" wurde mit der Note \"{tnModulnotenBerechnung.Note.Value.ToString("f1")}\" bewertet. ECTS: \"{tnModulnotenBerechnung.ECTS}\"";
                        }
                    }
                    else
                    {
                        tnModulnotenBerechnung.Exception = new Exception($"Modul \"{tnModulnotenBerechnung.Modulname}\" : Es müssen nicht alle Lernziele bestanden sein, es wurden jedoch noch nicht alle erforderlichen Lernzielkontrollen versucht.");
                        return tnModulnotenBerechnung;
                    }
                }
            }

            // Returns the same instance it received. Callers read the outcome from its Success,
            // Exception, Note and ECTS fields, because no exception is thrown for a failed check.
            return tnModulnotenBerechnung;
        }
    }
}
