/*
 * Decides whether a participant may register for one module's exam by collecting rejection
 * messages in a validation result, where an empty list means no objection. It reads the module's
 * completion criteria, runs one read-only query over the participant's module record, and calls
 * CheckModulVoraussetzungen only when no exam registration already exists.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerLernziele
{
    public async Task<TeilnehmerValidierungsResultViewModel> CheckTeilnehmerModulLzVoraussetzungen(Guid teilnehmerModulId)
    {
        
        var result = new TeilnehmerValidierungsResultViewModel(new PruefungskriterienViewModel());

        using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
        // The context is only read and is disposed when the method ends, so entity tracking is
        // switched off.
        a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        var modulId = a1VerwaltungContext.TeilnehmerModules.Where(a => a.TeilnehmerModulID == teilnehmerModulId).Select(a=>a.ModulID).FirstOrDefault();

        var abschlusskriterien = await this.GetModulAbschlusskriterien(modulId);

        // The null-conditional gives null when no LeistungBestanden criterion exists, and null ==
        // "0" is false. So only a criterion value of exactly "0" waives the passed-coursework
        // check.
        var mussNichtBestandenSein = abschlusskriterien.FirstOrDefault(s => s.Kriterium == (int)AbschlussKriterium.LeistungBestanden)?.KriteriumWert == "0";

        var infoviewmodel = a1VerwaltungContext.TeilnehmerModules.Where(a => a.TeilnehmerModulID == teilnehmerModulId).Select(
            tn=>new {
                Angemeldet = tn.StudiumLZModules.Any(tn=>(tn.Angemeldet==true || tn.Bewertung.HasValue) && tn.ModulLZDetail.ModulLZ.LeistungsartID==(int)LeistungsArten.Pruefungsleistung),
                StudienleistungenBestanden = mussNichtBestandenSein ||
                tn.StudiumLZModules.Where(tn=>tn.ModulLZDetail.ModulLZ.LeistungsartID==(int)LeistungsArten.Studienleistung).All(tn=>tn.Bestanden==true),
                ModulId = tn.ModulID,
                Studid = tn.STUDID,
                KursKey = tn.KURSKEY,
                HatEmail = (tn.StudentKur.STUD.PIDNavigation.Kontaktdatens.Select(k => k.EmailPriv).FirstOrDefault()??"") != ""
            }).FirstOrDefault();


        // An unknown teilnehmerModulId gives null here, and the result is returned with no
        // reasons.
        if(infoviewmodel!=null) {
            if(infoviewmodel.Angemeldet) {
                result.AblehnungsGründe.Add("Eine Prüfungsanmeldung liegt bereits vor.");
            }

            // An existing registration skips the remaining checks. Otherwise all three run, so
            // several reasons can be added together.
            if(!result.AblehnungsGründe.Any()) {
                if(!infoviewmodel.HatEmail) {
                    result.AblehnungsGründe.Add("Du verfügst über keine E-Mail-Adresse. Die Online-Prüfungsanmeldung kann nur mit gültiger E-Mail-Adresse erfolgen. Bitte ergänze unter <a href=\"profil.aspx\">Stammdaten</a> eine E-Mail Adresse");
                }
                if(!await CheckModulVoraussetzungen(infoviewmodel.ModulId, infoviewmodel.Studid, infoviewmodel.KursKey)) {
                    result.AblehnungsGründe.Add("Du hast noch nicht alle nötigen Modulvoraussetzungen erfüllt.");
                }
                if(!infoviewmodel.StudienleistungenBestanden) {
                    result.AblehnungsGründe.Add("Nicht alle erforderlichen Studienleistungen wurden bestanden.");
                }
            }
        }

        return result;
    }
}
