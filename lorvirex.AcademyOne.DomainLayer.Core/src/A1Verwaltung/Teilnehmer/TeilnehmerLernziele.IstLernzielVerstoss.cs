using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerLernziele
    {
        /// <summary>
        /// Prüft ob der Teilnehmer gegen Lernziele verstoßen hat
        /// </summary>
        /// <param name="modulId">Modul</param>
        /// <param name="studgangkey">Studiengang</param>
        /// <param name="variante">Variante</param>
        /// <param name="studid">Teilnehmer</param>
        /// <param name="kursKey">Kurs</param>
        /// <param name="creditPoints">Optionaler Parameter</param>
        /// <returns>True wenn er gegen Lernziele verstoßen hat</returns>
        public async Task<bool> IstLernzielVerstoss(
            Guid modulId,
            string studgangkey,
            int? variante,
            int studid,
            string kursKey,
            double? creditPoints = null)
        {
            // A new context is created for each call and disposed when the method returns.
            using var dbContext = a1VerwaltungContextFactory.CreateDbContext();

            // The projections are only read, so tracking is not needed.
            dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            var istVerstoss = false;

            // Given credit points take precedence over the course sum, so an explicit 0 is used as
            // is and does not trigger the sum. A null total always leads to false below.
            var totalCredits = creditPoints ?? await SumCreditPoints(studid, kursKey);

            // Die Lernziele für das Modul, den Studiengang und die Variante holen

            var lernzielMindestCPs = await dbContext.TemplateStudiengangModules
                .Where(m =>
                    m.ModulID == modulId
                    && m.STUDGANGKEY == studgangkey
                    && ((m.StudiengangVariante == null && variante == null)
                        || m.StudiengangVariante == variante)
                ).Select(x => new
                {
                    x.MindestCP
                }).FirstOrDefaultAsync();

            // Wenn die Lernziele an der ID nicht gefunden wurden, dann auch an der Versions-ID suchen, da diese identisch sind.
            // Das ist notwendig und getrennt von der ersten Prüfung,
            // da nicht die ID, sondern die Versions-ID gegen die StudGangKey-Tabelle geprüft wird.

            if (lernzielMindestCPs == null)
            {
                // Same filter as the first query, but the module ID is compared against
                // VersionModulId.
                lernzielMindestCPs = dbContext.TemplateStudiengangModules
                    .Where(m =>
                        m.VersionModulId == modulId
                        && m.STUDGANGKEY == studgangkey
                        && ((m.StudiengangVariante == null && variante == null)
                            || m.StudiengangVariante == variante)
                    ).Select(x => new
                    {
                        x.MindestCP
                    }).FirstOrDefault();
            }

            // Noch nicht gefunden? Prüfung ohne Variante

            if (lernzielMindestCPs == null && verwaltungRepository.Settings.UseHochschulProperties)
            {
                // Only with UseHochschulProperties, the requested variant is ignored here and the
                // template without a variant is taken as the fallback.
                lernzielMindestCPs = dbContext.TemplateStudiengangModules
                    .Where(m =>
                        m.ModulID == modulId 
                        && m.STUDGANGKEY == studgangkey
                        && m.StudiengangVariante == null
                    ).Select(x => new
                    {
                        x.MindestCP
                    }).FirstOrDefault();
            }
            
            // Noch nicht gefunden? Prüfung ohne Variante an Versions-ID

            if (lernzielMindestCPs == null && verwaltungRepository.Settings.UseHochschulProperties)
            {
                // Same variant-free fallback, matched on the version ID instead of the module ID.
                lernzielMindestCPs = dbContext.TemplateStudiengangModules
                    .Where(m =>
                            m.VersionModulId == modulId && 
                            m.STUDGANGKEY == studgangkey &&
                            m.StudiengangVariante == null)
                    .Select(x => new
                    {
                        x.MindestCP
                    }).FirstOrDefault();
            }

            // Lernziel gefunden und die Mindest-CP sind erreicht?

            if (lernzielMindestCPs != null
                && totalCredits.HasValue
                && totalCredits.Value >= (lernzielMindestCPs.MindestCP ?? 0))
            {
                // Returns true when a template was found and the total reaches the minimum, with a
                // missing MindestCP counted as 0. With MindestCP 30, a total of 30 gives true and
                // 29.5 gives false; with MindestCP null, any non-null total gives true.
                istVerstoss = true;
            }

            // False whenever no template was found in any of the four steps.
            return istVerstoss;
        }
    }
}
