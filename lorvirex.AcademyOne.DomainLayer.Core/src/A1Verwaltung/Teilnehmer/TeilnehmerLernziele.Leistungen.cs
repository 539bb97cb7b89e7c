/*
 * Reads a participant's achievements in one course from two separate sources and turns each row
 * into a flat TeilnehmerLeistung. One query reads module-based objective records and also carries
 * their attempts. The other reads course objective records and takes submission details from
 * linked data rows. Both queries filter by participant id and course key and are projected in the
 * database, so no entity graph is returned. The two methods share no state: each opens and
 * disposes its own context from the factory, and they can be called in either order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerLernziele
    {
        /// <summary>
        /// Returns one Leistung per StudiumLZModule of the Teilnehmer. Only modules that have a start
        /// date and are not recognised count, as in CountTeilnehmerLeistungenFromStudiumLzModuleAsync.
        /// A null module id means no restriction.
        /// </summary>
        public async Task<List<TeilnehmerLeistung>> GetTeilnehmerLeistungenFromStudiumLzModuleAsync(int studid, string kursKey, Guid? teilnehmerModulId = null)
        {
            // Own context, so this query can run alongside GetTeilnehmerLeistungenFromStudiumLzAsync.
            using var _verwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            // The context only reads, so switching tracking off means nothing loaded here is
            // recorded for SaveChanges.
            _verwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // A row counts only when its participant module has a start date and Anerkannt is not
            // true, so false and null both pass. The module id filter is skipped entirely when the
            // argument is null. Nullable flags such as Buchbar and NichtBestanden become false
            // when unset. WorkShopId casts to int? so that a seminar with no workshop yields null
            // rather than 0. Versuche lists the attempts in ascending order of Versuch, for
            // example 1, 2, 3.
            return await _verwaltungContext.StudiumLZModules
                .Where(se => se.TeilnehmerModul.StartDatum.HasValue && se.STUDID == studid && se.KURSKEY == kursKey)
                .Where(se => se.TeilnehmerModul.Anerkannt != true)
                .Where(lz => teilnehmerModulId == null || lz.TeilnehmerModulId == teilnehmerModulId)
                .Select(lz => new TeilnehmerLeistung
                {
                    Studid = lz.STUDID,
                    KursKey = lz.KURSKEY,
                    ModulLzDetailId = lz.ModulLZDetailID,
                    LZID = lz.ModulLZDetail.ModulLZID,
                    LernzielformId = lz.ModulLZDetail.ModulLZ.LZFormID,
                    Typ = lz.ModulLZDetail.ModulLZ.LZForm.Name,
                    LeistungsArtId = lz.ModulLZDetail.ModulLZ.LeistungsartID,
                    EndnotenRelevant = lz.ModulLZDetail.ModulLZ.Endnote,
                    Erforderlich = lz.ModulLZDetail.ModulLZ.Erforderlich,
                    Gewichtung = lz.ModulLZDetail.Gewichtung,
                    Buchbar = lz.ModulLZDetail.Buchbar ?? false,
                    ShowHinweisBuchung = lz.ModulLZDetail.ShowHinweisBuchung ?? false,
                    SeminarTemplateId = lz.ModulLZDetail.SeminarTemplateId,
                    Titel = lz.ModulLZDetail.Bezeichnung,
                    Thema = lz.Thema,
                    Modul = lz.TeilnehmerModul.Modul.ModulName,
                    ModulId = lz.TeilnehmerModul.ModulID,
                    ModulStartDatum = lz.TeilnehmerModul.StartDatum,
                    Angemeldet = lz.Angemeldet,
                    Bestanden = lz.Bestanden,
                    NichtBestanden = lz.NichtBestanden ?? false,
                    Teilgenommen = lz.Teilnahme,
                    Bewertung = lz.Bewertung,
                    LzDatum = lz.LZDatum,
                    AbgabeDatum = lz.AbgabeDatum,
                    EingangsDatum = lz.EingangDatum,
                    KorrekturDatum = lz.KorrekturDatum,
                    EinreichungsDatum = lz.EinreichungDatum,
                    EinreichnugsTyp = lz.EinrechungTypID,
                    Versuch = lz.Versuch,
                    VoterId = lz.VoterID,
                    SeminarEinheitId = lz.StudentSeminar.SeminarEinheit,
                    WorkShopId = lz.StudentSeminar.TeilnehmerWorkshops.Select(w => (int?)w.WorkshopID).FirstOrDefault(),
                    Versuche = lz.StudiumLZModuleVersuches.OrderBy(v => v.Versuch).Select(v => new TeilnehmerVersuch
                    {
                        IdVersuch = v.IDVersuch,
                        Versuch = v.Versuch,
                        Bewertung = v.Note,
                        Eintragsdatum = v.DatumEintrag,
                        StudentSeminarId = v.StudentSeminarId
                    }).ToList()
                })
                .ToListAsync();
        }

        /// <summary>
        /// Returns one Leistung per StudiumLZ of the Teilnehmer. The submission data come from the
        /// first StudiumLZDatum of the StudiumLZ, whose id is the StudiumLzDatumId that CheckDocument
        /// looks up.
        /// </summary>
        public async Task<List<TeilnehmerLeistung>> GetTeilnehmerLeistungenFromStudiumLzAsync(int studid, string kursKey)
        {
            // Own context, so this query can run alongside GetTeilnehmerLeistungenFromStudiumLzModuleAsync.
            using var _verwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            // Tracking is off for the same reason as in the module query, since this context is
            // only read and then disposed.
            _verwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // Studid and KursKey are copied from the arguments, not from the row. Missing values
            // get defaults: LZID, Erforderlich and Gewichtung become 0 when null, and the flags
            // become false. Each submission field is read separately from the first linked
            // StudiumLZDatum. A StudiumLZ with no data rows therefore gets a null
            // StudiumLzDatumId, and its Thema, dates, Versuch and VoterId take their type's
            // default. The result holds one entry per StudiumLZ row, whether or not that row has
            // any data rows.
            return await _verwaltungContext.StudiumLZs
                .Where(lz => lz.STUDID == studid && lz.Kurskey == kursKey)
                .Select(lz => new TeilnehmerLeistung
                {
                    Studid = studid,
                    KursKey = kursKey,
                    StudiumLzId = lz.ID,
                    StudiumLzDatumId = lz.StudiumLZData.Any() ? lz.StudiumLZData.FirstOrDefault().ID : null,
                    LZID = lz.KRLZ.LZDetail.LZID ?? 0,
                    LernzielformId = lz.KRLZ.LZDetail.LZ.LZForm,
                    Typ = lz.KRLZ.LZDetail.LZ.LZFormNavigation.Name,
                    LeistungsArtId = lz.KRLZ.LZDetail.LZ.Leistungsart,
                    InklusiveNichtBestandene = lz.KRLZ.LZDetail.LZ.InklusiveNichtBestanden ?? false,
                    Erforderlich = lz.KRLZ.LZDetail.LZ.erforderlich ?? 0,
                    Gewichtung = lz.KRLZ.LZDetail.Gewichtung ?? 0,
                    Titel = lz.KRLZ.LZDetail.Bez,
                    Thema = lz.StudiumLZData.Select(d => d.Thema).FirstOrDefault(),
                    EndnotenRelevant = lz.Endnote ?? false,
                    Angemeldet = lz.angemeldet ?? false,
                    Bestanden = lz.Bestanden ?? false,
                    Teilgenommen = lz.Teilnahme ?? false,
                    Bewertung = lz.Bewertung,
                    LzDatum = lz.LZDatum,
                    AbgabeDatum = lz.StudiumLZData.Select(d => d.AbgabeDat).FirstOrDefault(),
                    EingangsDatum = lz.StudiumLZData.Select(d => d.EingangDat).FirstOrDefault(),
                    KorrekturDatum = lz.StudiumLZData.Select(d => d.KorrekturDat).FirstOrDefault(),
                    EinreichungsDatum = lz.StudiumLZData.Select(d => d.EinreichungDatum).FirstOrDefault(),
                    EinreichnugsTyp = lz.StudiumLZData.Select(d => d.EinreichungTyp).FirstOrDefault(),
                    Versuch = lz.StudiumLZData.Select(d => d.Versuch).FirstOrDefault(),
                    VoterId = lz.StudiumLZData.Select(d => d.VoterId).FirstOrDefault()
                })
                .ToListAsync();
        }
    }
}
