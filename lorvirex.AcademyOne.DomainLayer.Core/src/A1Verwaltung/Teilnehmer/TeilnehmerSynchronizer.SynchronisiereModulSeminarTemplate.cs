/*
 * Reconciles one seminar template of a participant's module with that participant's seminar
 * bookings, unless the template is listed in festeAbweichendeModulTermine. If the participant's
 * StudiumSeminare view models lack the template, it builds a new StudiumSem entity, sometimes with
 * an attached StudentSeminar. It collects that entity in teilnehmerSynchronisierteDbDaten and
 * mirrors it as a view model. If the template is already present, it updates StudiumSem rows
 * loaded from a1VerwaltungContext instead, either attaching a StudentSeminar or linking the row to
 * the module. Template study modules are looked up by direct ModulId first, then through
 * ModulVersionenStammModul.
 */
using System.Linq;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {
        private void SynchronisiereModulSeminarTemplate(TeilnehmerModulViewModel tnModul, int modulSeminarTemplateId)
        {
            // Templates listed in festeAbweichendeModulTermine are skipped entirely; with an empty
            // list every template is processed.
            if (this.festeAbweichendeModulTermine.Count() == 0 || !this.festeAbweichendeModulTermine.Contains(modulSeminarTemplateId))
            {
                // Presence is decided on the in-memory view models, not the database; the view
                // model added at the end of this branch makes repeated calls for the same template
                // take the else branch.
                if (!this.teilnehmer.StudiumSeminare.Any(t => t.SeminarTemplateId == modulSeminarTemplateId))
                {
                    // Entries with an empty ModulId are excluded before matching; if none matches,
                    // the fallback takes the first template module whose ModulVersionenStammModul
                    // contains the participant's ModulId, and the result may still be null.
                    var templateStudiengangModul = this.studiengang.TemplatestudiengangModuleViewModels.Where(s => !s.ModulId.IsNullOrEmpty()).FirstOrDefault(t => t.ModulId == tnModul.ModulId);
                    if (templateStudiengangModul == null)
                    {
                        templateStudiengangModul = this.studiengang.TemplatestudiengangModuleViewModels.Where(s => s.ModulVersionenStammModul != null).FirstOrDefault(t => t.ModulVersionenStammModul.Contains(tnModul.ModulId));
                    }

                    // Only non-alternative guideline seminars count, matched by SeminarEinheit
                    // equal to the template id; the first match wins, and if none exists KRSEMID
                    // stays null.
                    var kursRichtLinieSeminar = this.studiengang.KursRichtLinieSeminar.Where(kr => !kr.IsAlternativ && kr.SeminarEinheit == modulSeminarTemplateId).FirstOrDefault();

                    // The new row starts neither cancelled nor confirmed and is tied to the
                    // participant through STUDID and KURSKEY and to the module through
                    // TeilnehmerModulId.
                    var studiumSern = new StudiumSem()
                    {
                        STUDID = this.teilnehmer.Studid,
                        KURSKEY = this.teilnehmer.KursKey,
                        abgesagt = false,
                        Alternative = null,
                        bestaetigt = false,
                        KRSEMID = kursRichtLinieSeminar?.KursrichtlinieSeminarId,
                        TeilnehmerModulId = tnModul.TeilnehmerModulId,
                        SeminarTemplateID = modulSeminarTemplateId,
                    };

                    // A StudentSeminar is attached only when a template module was found, its
                    // seminars are not bookable, and the guideline seminar carries a
                    // SeminarEinheitId. For example, with SeminareBuchbar true, StudentSeminar
                    // stays null and the view model below gets Teilgenommen and
                    // StudentSeminarBestaetigt false.
                    if (templateStudiengangModul != null && !templateStudiengangModul.SeminareBuchbar)
                    {
                        if (kursRichtLinieSeminar != null)
                        {
                            if (kursRichtLinieSeminar.SeminarEinheitId != null)
                            {
                                studiumSern.StudentSeminar = new StudentSeminar()
                                {
                                    STUDID = this.teilnehmer.Studid,
                                    KURSKEY = this.teilnehmer.KursKey,
                                    Aktuell = true,
                                    bestaetigt = false,
                                    SeminarEinheit = kursRichtLinieSeminar.SeminarEinheitId,
                                    teilgenommen = false,
                                };
                            }
                        }
                    }

                    // The new entity is collected in teilnehmerSynchronisierteDbDaten, not added
                    // to a1VerwaltungContext.
                    this.teilnehmerSynchronisierteDbDaten.StudiumSems.Add(studiumSern);

                    // Nullable flags fall back to false; IsFromKursrichtline is true exactly when
                    // a guideline seminar was found above.
                    this.teilnehmer.StudiumSeminare.Add(new StudiumSeminarViewModel()
                    {
                        Abgesagt = studiumSern.abgesagt ?? false,
                        Bestaetigt = studiumSern.bestaetigt ?? false,
                        StudentSeminarBestaetigt = studiumSern.StudentSeminar?.bestaetigt ?? false,
                        SeminarTemplateId = studiumSern.SeminarTemplateID,
                        Teilgenommen = studiumSern.StudentSeminar?.teilgenommen ?? false,
                        KursrichtlinieSeminarId = kursRichtLinieSeminar?.SeminarEinheitId,
                        IsFromKursrichtline = studiumSern.KRSEMID != null,
                    });
                }
                else
                {
                    // First cannot throw here because the Any check above already found a matching
                    // view model.
                    var studiumSeminarViewModel = this.teilnehmer.StudiumSeminare.First(t => t.SeminarTemplateId == modulSeminarTemplateId);
                    // Only view models without a StudentSeminarId and marked IsModularDurchbuchen
                    // get a StudentSeminar; all others go to the else branch, which only links an
                    // unlinked row to the module.
                    if (!studiumSeminarViewModel.StudentSeminarId.HasValue && studiumSeminarViewModel.IsModularDurchbuchen)
                    {
                        var templateStudiengangModul = this.studiengang.TemplatestudiengangModuleViewModels.Where(s => !s.ModulId.IsNullOrEmpty()).FirstOrDefault(t => t.ModulId == tnModul.ModulId);

                        if (templateStudiengangModul == null)
                        {
                            templateStudiengangModul = this.studiengang.TemplatestudiengangModuleViewModels.Where(s => s.ModulVersionenStammModul != null).FirstOrDefault(t => t.ModulVersionenStammModul.Contains(tnModul.ModulId));
                        }

                        if (templateStudiengangModul != null)
                        {
                            // Unlike the new-row branch, the guideline seminar here is matched by
                            // TemplateStudiengangModulId rather than by the template id.
                            var kursRichtLinieSeminar = this.studiengang.KursRichtLinieSeminar.Where(kr => !kr.IsAlternativ && kr.TemplateStudiengangModulId == templateStudiengangModul.TemplateStudiengangModulId).FirstOrDefault();

                            // Studiumsem existing
                            var studiumsemNew = this.a1VerwaltungContext.StudiumSems.FirstOrDefault(s => s.STUDID == this.teilnehmer.Studid && s.KURSKEY == this.teilnehmer.KursKey && s.SeminarTemplateID != null && s.SeminarTemplateID.Value == modulSeminarTemplateId && s.KRSEM.TemplateStudiengangModulId == templateStudiengangModul.TemplateStudiengangModulId);
                            // Both must exist; the row's TeilnehmerModulId is overwritten and its
                            // StudentSeminar reference is replaced by a new unconfirmed, current
                            // entry.
                            if (kursRichtLinieSeminar != null && studiumsemNew != null)
                            {
                                studiumsemNew.TeilnehmerModulId = tnModul.TeilnehmerModulId;
                                studiumsemNew.StudentSeminar = new StudentSeminar()
                                {
                                    STUDID = this.teilnehmer.Studid,
                                    KURSKEY = this.teilnehmer.KursKey,
                                    Aktuell = true,
                                    bestaetigt = false,
                                    SeminarEinheit = kursRichtLinieSeminar.SeminarEinheitId,
                                    teilgenommen = false,
                                };
                            }
                        }
                    }
                    else
                    {
                        // Studiumsem existing
                        var studiumsemNew = this.a1VerwaltungContext.StudiumSems.FirstOrDefault(s => s.STUDID == this.teilnehmer.Studid && s.KURSKEY == this.teilnehmer.KursKey && s.SeminarTemplateID != null && s.SeminarTemplateID.Value == modulSeminarTemplateId && s.TeilnehmerModulId == null);
                        // Only rows whose TeilnehmerModulId is null are selected, so a row already
                        // tied to a module is never relinked; if none is found, nothing changes.
                        if (studiumsemNew != null)
                        {
                            studiumsemNew.TeilnehmerModulId = tnModul.TeilnehmerModulId;
                        }
                    }
                }
            }
        }
    }
}
