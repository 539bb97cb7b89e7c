/*
 * Reads the study documents of one student in one course from a freshly created database context
 * and returns them as lightweight view models. An optional set of module ids narrows the result to
 * those modules.
 */
using Ical.Net.DataTypes;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {
        /// <summary>
        /// A null modulIds applies no module filter. Documents without a ModulId are returned even
        /// when a set is given.
        /// </summary>
        private async Task<List<StudiumDokumenteViewModel>> GetStudiumDokumentes(int studid, string kurskey, HashSet<Guid> modulIds)
        {
            using A1VerwaltungContext context = this.a1VerwaltungContextFactory.CreateDbContext();
            // The context is disposed when the method returns, so tracking would serve no purpose
            // for this read-only query.
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // A null template id is mapped to the default Guid, so the view model never carries
            // null there.
            return await context.StudiumDokumentes.Where(se => se.STUDID == studid && se.KURSKEY == kurskey && (modulIds == null || !se.ModulId.HasValue || modulIds.Contains(se.ModulId.Value))).Select(sd => new StudiumDokumenteViewModel()
            {
                StudiumDokumentId = sd.StudiumDokumentID,
                ModulLehreinheitTemplateId = sd.ModulLehreinheitTemplateID ?? new Guid(),
                ModulDokId = sd.ModulDokID,
                KursDokId = sd.KursDokID
            }).ToListAsync();
        }
    }
}
