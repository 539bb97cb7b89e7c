/*
 * Creates group participant entries one at a time through CreateTeilnehmerGRP. Each call gets that
 * participant's link data plus the course number, the course name and the total participant count,
 * and the loop stops at the first failed call.
 */
using lorvirex.AcademyOne.DomainLayer.Core.MitarbeiterTrainer.Models;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.MitarbeiterTrainer
{
    public partial class MitarbeiterTrainerManager
    {
        public async Task<bool> SaveTeilnehmerGRP(IEnumerable<TeilnehmerLinkView> teilnehmer, KursErweiterung kursErw)
        {
            // kursnr stays 0 when the extension has no KursNr.
            uint kursnr = 0;
            foreach (TeilnehmerLinkView tln in teilnehmer)
            {
                if (kursErw.KursNr != null)
                {
                    kursnr = (uint)kursErw.KursNr.Value;
                }

                if (!await CreateTeilnehmerGRP(tln.Ort, tln.Email, tln.Url, tln.KursKey, tln.Teilnehmername, tln.HashKey, tln.Vertriebsverantwortlicher, tln.ZugriffKurs, teilnehmer.Count(), kursnr, kursErw.Bez))
                    return false;
            }
            // An empty participant list also returns true.
            return true;
        }
    }
}
