/*
 * Queries the template study programmes that pass a fixed filter and returns each one's key and
 * title, using a database context created for this one call.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

using Microsoft.EntityFrameworkCore;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Bildungspartner
{
    public class BildungspartnerMatching
    {
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

        public BildungspartnerMatching(
                   IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory
               )
        {
            this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
        }
        /// <summary>
        /// The context is disposed when the method returns, and that happens only after ToListAsync
        /// completes, because the query is awaited inside the using scope.
        /// </summary>
        public async Task<List<BildungspartnerAnmeldungStudiengang>> GetStudiengaengeForMatchingtool()
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            // A row qualifies only if Bereich equals 9, all three flags are true and at least one
            // variant has Ausbildungsstudiengang set. The null-forgiving Studiengang! only
            // silences the compiler, so a null title still arrives as null.
            return await verwaltungsContext.TemplateStudiengangs
                            .Where(s => s.Bereich == 9
                                   && s.UseAnmeldungsmanagement == true
                                   && s.Aktiv == true
                                   && s.Anm_Online == true
                                   && s.TemplateStudiengangVariantens.Any(a => a.Ausbildungsstudiengang == true)
                                   )
                            .Select(a => new BildungspartnerAnmeldungStudiengang() { StudiengangKey = a.STUDGANGKEY, Titel = a.Studiengang! }).ToListAsync();

        }

    }
}
