using Ical.Net.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.Repositories;
using Microsoft.EntityFrameworkCore;
using Path = System.IO.Path;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using System.IO;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerLernziele
    {
        /// <summary>
        /// Returns a List with the Leistungen of a Teilnehmer
        /// </summary>
        /// <param name="studid"></param>
        /// <param name="kursKey"></param>
        /// <returns></returns>
        public async Task<List<TeilnehmerLeistung>> GetTeilnehmerLeistungenAsync(int studid, string kursKey, bool checkDokument = true, bool calculateFristen = true, Guid? teilnehmerModulId = null)
        {
            // When no module id is given, both sources are loaded concurrently. Module assessments
            // come first in the result, followed by the StudiumLz assessments.
            List<TeilnehmerLeistung> teilnehmerLeistungen = new List<TeilnehmerLeistung>();
            
            if (teilnehmerModulId == null)
            {
                var fromModuleTask = GetTeilnehmerLeistungenFromStudiumLzModuleAsync(studid, kursKey, teilnehmerModulId);
                var fromStudiumLzTask = GetTeilnehmerLeistungenFromStudiumLzAsync(studid, kursKey);

                await Task.WhenAll(fromModuleTask, fromStudiumLzTask);

                var lzModuleTeilnehmerLeistungen = fromModuleTask.Result;
                var teilnehmerStudiumLzLeistungen = fromStudiumLzTask.Result;

                teilnehmerLeistungen.AddRange(lzModuleTeilnehmerLeistungen);
                teilnehmerLeistungen.AddRange(teilnehmerStudiumLzLeistungen);
            }
            else
            {
                // A module id restricts the result to that module's assessments, so the StudiumLz
                // source is not queried at all.
                var lzModuleTeilnehmerLeistungen = await GetTeilnehmerLeistungenFromStudiumLzModuleAsync(studid, kursKey, teilnehmerModulId);
                teilnehmerLeistungen.AddRange(lzModuleTeilnehmerLeistungen);

            }

            // The document check runs before the deadline calculation, and each step replaces the
            // list with its own result.
            if (checkDokument)
            {
                teilnehmerLeistungen = await CheckDocument(teilnehmerLeistungen, studid, kursKey);
            }
            if (calculateFristen)
            {
                teilnehmerLeistungen = await CalculateAbgabefristen(teilnehmerLeistungen, studid, kursKey);
            }
           
            return teilnehmerLeistungen;

        }
    }
}
