/*
 * Reads a study record's seminar bookings from the administration database and shapes them for
 * display. GetSeminare returns the booked seminar events of one study record, optionally narrowed
 * by filters, each tagged with where its date range lies relative to today in UTC.
 * GetVeranstaltungenKurse loads every non-deleted seminar, then loads the study record's
 * non-binding course bookings and its event bookings, and copies booking details onto the matching
 * seminars by seminar ID. Both methods first raise ComponentGeladen and open their database
 * context through A1VerwaltungService.InitDataBaseAsync with the service's ModulKey and KursKey.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
    {
        /// <summary>
        /// Returns the events of study record studid, newest start date first. The kursKey argument
        /// only switches on a filter; the context is opened with the service's own ModulKey and
        /// KursKey. Any failure while running the query yields an empty list instead of an
        /// exception, so callers cannot tell an error from having no bookings.
        /// </summary>
        public async Task<List<TeilnehmerEvent>> GetSeminare(int studid, string kursKey = null, Guid? teilnehmerModulId = null, DateTime? datumVon = null, SeminarFormen? seminarForm=null)
        {
            // Raises the optional ComponentGeladen callback before any database work; the second
            // argument is GetTeilnehmerEvents, not this method's name.
            ComponentGeladen?.Invoke("TeilnehmerService", "GetTeilnehmerEvents");

            var _context = await A1VerwaltungService.InitDataBaseAsync(ModulKey, KursKey); ;
            // Every join is an inner join, so a booking appears only if its exam link, exam,
            // seminar module, seminar, constellation, teacher, lecturer, event, location and
            // address all exist. The exam table adds no fields but still drops bookings without an
            // exam row. A constellation with several events, or a location with several addresses,
            // yields one row per combination, so one booking can repeat.
            var query = from m in _context.tlnTeilnehmerModule
                        where m.studiumid == studid
                        join p2m in _context.bzPruefung2Modul on m.pruefung2modul.ID equals p2m.ID
                        join p in _context.bzPruefungen on p2m.PruefungId equals p.ID
                        join sm in _context.bzSeminarModule on p2m.ID equals sm.Pruefung2Modul.ID
                        join s in _context.svSeminare on sm.SeminarId equals s.ID

                        join sk in _context.svSeminarKonstellation on s.ID equals sk.svSeminar.ID
                        
                        join dls in _context.dlkLehrers on sk.dlkLehrer.ID equals dls.ID
                        join d in _context.dozenten on dls.DozentenId equals d.ID

                        join seg in _context.svSeminarEvents on sk.ID equals seg.svSeminarKonstellation.ID
                        join o in _context.svSeminarOrte on seg.svSeminarOrt.ID equals o.ID
                        join oa in _context.svOrtAdressen on o.ID equals oa.SeminarOrtId

                        orderby sk.vonDatum descending
                        select new TeilnehmerEvent()
                        {
                            // AnzahlWarteliste is a correlated count evaluated per row in the
                            // database: participant modules on the same exam-module link with the
                            // same anmeldeId and no PlatzAnbieterId.
                            DozentenId = d.ID,
                            IstNurTeilnehmer = m.anzeigen,
                            StudentAnzAnmeldungen = s.StudentAnzAnmeldung.Value,
                            TeilnehmerId = m.ID,
                            AnmeldeArt = sm.AnmeldeArt,
                            Bezeichnung = s.Bezeichnung,
                            Dozent = d.Name,
                            MaxAnmeldungen = s.MaxAnmeldungen,
                            SeminarForm = sk.SeminarForm,
                            VonDatum = sk.vonDatum.Value,
                            BisDatum = sk.bisDatum.Value,
                            Ort = oa.Ort,
                            Anmerkung = sm.Anmerkungen,
                            IstPraesenzPflicht = m.PraesenzPflicht,
                            AnzahlWarteliste = _context.tlnTeilnehmerModule.Where(tln => tln.pruefung2modul.ID == p2m.ID && tln.anmeldeId == m.anmeldeId && tln.PlatzAnbieterId == null).Count(),
                            Traegervermerk = sk.Traegervermerk,
                            Anmeldeverbindlich = sk.Anmeldeverbindlich,
                            PKWeiterbildungNr = s.PKWeiterbildungNr

                        };

            // Classifies a date range against today's UTC calendar day, ignoring times of day.
            // Checks run in order: start after today gives Zeitlich_Zukuenftig, start today gives
            // Zeitlich_Heute, start before today with end after today gives Zeitlich_Vorbei, end
            // today gives Zeitlich_Heute, and anything else, including a range that ended before
            // today, gives Kein.
            Uebereinstimmung GetUebereinstimmung(DateTime vonDatum, DateTime bisDatum)
            {
                // Whole-day difference built only from year, month and day, so the time of day and
                // the DateTimeKind of the input play no part. Example: a date two days ahead at
                // 08:00 gives 2, one from yesterday at 23:59 gives -1.
                int CompareDay(DateTime date) => (new DateTime(date.Year, date.Month, date.Day) - new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day)).Days;

                if (CompareDay(vonDatum) > 0)
                {
                    return Uebereinstimmung.Zeitlich_Zukuenftig;
                }
                else if (CompareDay(vonDatum) == 0)
                    return Uebereinstimmung.Zeitlich_Heute;
                else if (CompareDay(vonDatum) < 0 && CompareDay(bisDatum) > 0)
                {
                    // Example: a range that started two days ago and ends in two days gives -2 and
                    // 2 and lands here; one that started two days ago and ended yesterday gives -2
                    // and -1 and falls through to Kein.
                    return Uebereinstimmung.Zeitlich_Vorbei;
                }
                else if (CompareDay(bisDatum) == 0)
                    return Uebereinstimmung.Zeitlich_Heute;
                else return Uebereinstimmung.Kein;
            }

            // A non-null kursKey keeps only binding registrations; its value is never compared
            // with anything.
            if (kursKey != null)
                query = query.Where(x => x.Anmeldeverbindlich == true);
            // Narrows the result to a single participant module by its ID.
            if (teilnehmerModulId != null)
                query = query.Where(x => x.TeilnehmerId == teilnehmerModulId);
            // These filters are appended to the ordered query, so they run in the same SQL
            // statement and the descending start-date order is kept.
            if (seminarForm != null)
                query = query.Where(x => x.SeminarForm == seminarForm);

            List<TeilnehmerEvent>? result;
            try
            {
                // Classification happens in memory after the rows are loaded, using the UTC day at
                // the moment of the call.
                result = await query.ToListAsync();
                result.ForEach(x => x.Uebereinstimmung = GetUebereinstimmung(x.VonDatum, x.BisDatum));
            }catch
            {
                // Catches every exception from the query or the classification; nothing is logged
                // or rethrown.
                result = new List<TeilnehmerEvent>();
            }
            return result;
        }

        /// <summary>
        /// Returns every non-deleted seminar, enriched with booking data of studid where a booking
        /// exists. Three queries run one after another on the same context: all seminars, the
        /// course bookings and the event bookings; the last two are collected into one list and
        /// matched to the seminars by ID.
        /// </summary>
        public async Task<List<SeminarViewModel>> GetVeranstaltungenKurse(int? studid = null, DateTime? datumVon = null)
        {
            ComponentGeladen?.Invoke("TeilnehmerService", "GetVeranstaltungenKurse");

            var _context = await A1VerwaltungService.InitDataBaseAsync(ModulKey, KursKey); ;
            // Materialized immediately, so the merge loop edits these in-memory objects and this
            // list is what the method returns.
            var queryV = await (from s in _context.svSeminare
                               where s.geloescht == false
                               select new SeminarViewModel()
                               {
                                   // LernzielkontrollenAlsNachweis_AP is true only when
                                   // PruefungsFormKlausur is set and NachweiseAlsPruefung is
                                   // ggf_nach_Muendlich or ggf_nach_Schriftlich;
                                   // LeistungskontrollenAlsNachweis_PU applies the same test to
                                   // PruefungsFormLerzielkontrolle. VoraussetzungenErfuellt is
                                   // always true here.
                                   Bezeichnung = s.Bezeichnung,
                                   Empfehlung= s.Empfehlung,
                                   Freigegeben = s.Freigegeben,
                                   PruefungsFormTeilnahmebescheinigung =  s.PruefungsFormTeilnahmebescheinigung,
                                   PruefungsFormBeurteilung=  s.PruefungsFormBeurteilung,
                                   Freitext = s.Freitext,
                                   ID = s.ID,
                                   Maximalzahl = s.MaxAnmeldungen.Value,
                                   MaximalzahlExtern = s.MaxWarteliste.Value,
                                   ExterneAnmeldungenMoeglich = s.ExterneAnmeldungenMoeglich.Value,
                                   LernzielkontrollenAlsNachweis_AP = s.PruefungsFormKlausur == true && (s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Muendlich || s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Schriftlich),
                                   LeistungskontrollenAlsNachweis_PU = s.PruefungsFormLerzielkontrolle == true && (s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Muendlich || s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Schriftlich),
                                   VoraussetzungenErfuellt = true

                               }).ToListAsync();

            //  Kurse laden
            var queryK = from m in _context.tlnTeilnehmerModule
                         where m.studiumid == studid
                         
                         join p2m in _context.bzPruefung2Modul on m.pruefung2modul.ID equals p2m.ID
                         join p in _context.bzPruefungen on p2m.PruefungId equals p.ID
                         join sm in _context.bzSeminarModule on p2m.ID equals sm.Pruefung2Modul.ID
                         join s in _context.svSeminare on sm.SeminarId equals s.ID

                         join sk in _context.svSeminarKonstellation on s.ID equals sk.svSeminar.ID

                         join dls in _context.dlkLehrers on sk.dlkLehrer.ID equals dls.ID
                         join d in _context.dozenten on dls.DozentenId equals d.ID

                         join seg in _context.svSeminarEvents on sk.ID equals seg.svSeminarKonstellation.ID
                         join o in _context.svSeminarOrte on seg.svSeminarOrt.ID equals o.ID
                         join oa in _context.svOrtAdressen on o.ID equals oa.SeminarOrtId

                         where sk.Anmeldeverbindlich == false
                         select new SeminarKursViewModel()
                         {
                             // Course bookings use the same join chain as GetSeminare but keep
                             // only non-binding constellations. ID carries the seminar's own ID,
                             // which the merge matches on, while TeilnehmerId holds the
                             // participant module ID.
                             DozentenId = d.ID,
                             IstNurTeilnehmer = m.anzeigen,
                             StudentAnzAnmeldungen = s.StudentAnzAnmeldung.Value,
                             TeilnehmerId = m.ID,
                             AnmeldungGenehmigt = sm.AnmeldeGenehmigt.Value,
                             PraesenzPruefung = sm.PraesenzPruefung.Value,
                             Bezeichnung = s.Bezeichnung,
                             Dozent = d.Name,
                             MaxAnmeldungen = s.MaxAnmeldungen,
                             SeminarForm = sk.SeminarForm,
                             VonDatum = sk.vonDatum.Value,
                             BisDatum = sk.bisDatum.Value,
                             Ort = oa.Ort,
                             Anmerkung = sm.Anmerkungen,
                             Empfehlung = s.Empfehlung,
                             IstPraesenzPflicht = m.PraesenzPflicht,
                             
                             // Kursdetails

                             Freitext = s.Freitext,
                             ID = s.ID,
                             Maximalzahl = s.MaxAnmeldungen.Value,
                             ExterneAnmeldungenMoeglich = s.ExterneAnmeldungenMoeglich.Value,
                             LernzielkontrollenAlsNachweis_AP = s.PruefungsFormKlausur == true && (s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Muendlich || s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Schriftlich),
                             LeistungskontrollenAlsNachweis_PU = s.PruefungsFormLerzielkontrolle == true && (s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Muendlich || s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Schriftlich),
                             VoraussetzungenErfuellt = true
                         };

            // Course rows start the combined booking list; the SeminarKursViewModel entries are
            // held as SeminarViewModel.
            List<SeminarViewModel> result = new List<SeminarViewModel>(await queryK.ToListAsync());


            //  Veranstaltungen laden
            var queryVe = from m in _context.tlnTeilnehmerModule                         

                         join p2m in _context.bzPruefung2Modul on m.pruefung2modul.ID equals p2m.ID
                         join vm in _context.bzVeranstaltungModule on p2m.ID equals vm.Pruefung2Modul.ID
                         join v in _context.vsVeranstaltung on vm.VeranstaltungId equals v.ID
                         where m.studiumid == studid
                         join p in _context.bzPruefungen on p2m.PruefungId equals p.ID
                         join s in _context.svSeminare on v.SeminarId equals s.ID

                         join lvx in _context.loginVerwaltung on m.loginverwaltungid equals lvx.ID
                         join s2t in _context.studiums2Teilnehmers on lvx.ID equals s2t.BenutzerId

                        
                         join ospv in _context.vsOrtSeminarPlaetze on v.OrtSeminarPlaetzeId equals ospv.ID
                         join strv in _context.strOrtstrassen on ospv.strOrtstrasseID equals strv.ID
                         join shausv in _context.shaussid on ospv.shaussidId equals shausv.ID
                         join sseo in _context.sseorte on shausv.sseOrtId equals sseo.id

                         join vk in _context.vsVeranstaltungKonstellation on v.ID equals vk.svVeranstaltung.ID

                         join dls in _context.dlkLehrers on vk.dlkLehrer.ID equals dls.ID
                         join d in _context.dozenten on dls.DozentenId equals d.ID

                         join seg in _context.svSeminarEvents on vk.ID equals seg.svSeminarKonstellation.ID
                         join o in _context.svSeminarOrte on seg.svSeminarOrt.ID equals o.ID
                        
                         join oa in _context.svOrtAdressen on o.ID equals oa.SeminarOrtId

                         where s.Empfehlung == null && s2t.TeilnehmerId == m.ID && 
                         (m.zahlstatus == 1 || m.anmeldeverbindlich == false) && (m.letztesBearbeitungsdatum == null || m.letztesBearbeitungsdatum >= DateTime.UtcNow.AddDays(-30))
                         && (_context.tlnTeilnehmerModule.Any(t => t.adresseID == m.adresseID && t.pruefung2modul.ID == v.Pruefung2ModulId &&
                         t.letztesBearbeitungsdatum < m.letztesBearbeitungsdatum && m.zahlstatus == 1)==false)
                         select new SeminarVeranstaltungViewModel()
                         {
                             // Event rows reaching here have a seminar without Empfehlung, a
                             // study-to-participant link pointing at this module, a module that is
                             // paid (zahlstatus 1) or non-binding, and a last edit within the past
                             // 30 days or none. The Any test drops a paid module when another
                             // module with the same adresseID on the event's exam-module link has
                             // an earlier last-edit date; modules with another zahlstatus are
                             // never dropped by it. ID comes from the event's seminar,
                             // PraesenzPruefung is always false, and the street line is street
                             // name, a space, then house number.
                             DozentenId = d.ID,
                             IstNurTeilnehmer = m.anzeigen,
                             StudentAnzAnmeldungen = s.StudentAnzAnmeldung.Value,
                             TeilnehmerId = m.ID,
                             AnmeldungGenehmigt = vm.AnmeldeGenehmigt,
                             ErstesBearbeitungsdatum = m.erstesBearbeitungsdatum.Value,
                             LetztesBearbeitungsdatum = m.letztesBearbeitungsdatum.Value,         
                             PraesenzPruefung = false,
                             Bezeichnung = s.Bezeichnung,
                             Dozent = d.Name,
                             MaxAnmeldungen = s.MaxAnmeldungen,
                             SeminarForm = vk.SeminarForm,
                             VonDatum = vk.vonDatum.Value,
                             BisDatum = vk.bisDatum.Value,
                             Ort = oa.Ort,
                             Empfehlung = s.Empfehlung,
                             IstPraesenzPflicht = m.PraesenzPflicht,
                             Zahlstatus = m.zahlstatus.Value,

                             // Veranstaltungsdetails

                             Freitext = s.Freitext,
                             ID = s.ID,
                             Maximalzahl = s.MaxAnmeldungen.Value,
                             Mindestzahl = s.Mindestteilnehmer.Value,
                             Berufsverband = v.Berufsverband,
                             Veranstaltungsort_Anbieter = ospv.Bemerkung,
                             Veranstaltungsort_Bezeichnung= ospv.Bezeichnung,
                             Veranstaltungsort_Strasse = $"{strv.Bezeichnung} {shausv.Hausnummer}",
                             
                             ExterneAnmeldungenMoeglich = s.ExterneAnmeldungenMoeglich.Value,
                             LernzielkontrollenAlsNachweis_AP = s.PruefungsFormKlausur == true && (s.NachweiseAlsPruefung==EvaluationFormen.ggf_nach_Muendlich || s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Schriftlich),
                             LeistungskontrollenAlsNachweis_PU = s.PruefungsFormLerzielkontrolle == true && (s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Muendlich || s.NachweiseAlsPruefung == EvaluationFormen.ggf_nach_Schriftlich),
                             VoraussetzungenErfuellt = true
                         };
            // The street, house-number and town joins only filter rows; the town itself is not
            // projected.
            var resultVe = await queryVe.ToListAsync();
            // Event rows follow the course rows, so when both kinds match one seminar, the event
            // row is applied last in the merge.
            result.AddRange(resultVe);

            // Merges the participant's bookings into the full list of active seminars by matching
            // IDs. When several bookings share an ID, the last one in result wins for every field
            // it copies. Entries from the event query carry the seminar ID of their event, so they
            // match the seminar the event belongs to.
            foreach (var v in queryV)
            {
                // Nested scan whose cost grows with seminars times bookings; the booking list is
                // only read here.
                foreach (var r in result)
                {
                    if (r.ID == v.ID)
                    {
                        // Overwritten on every match, so a seminar with several bookings ends with
                        // the last booking's TeilnehmerId.
                        v.TeilnehmerId = r.TeilnehmerId;
                        // Unlike the other copied fields this one only moves from false to true:
                        // once any matching booking sets it, a later match with false does not
                        // reset it.
                        if (v.IstNurTeilnehmer == false)
                            v.IstNurTeilnehmer = r.IstNurTeilnehmer;

                        // Only booking-specific fields are copied; Bezeichnung, Freitext,
                        // Empfehlung and the other seminar details keep the values from the
                        // seminar query.
                        v.StudentAnzAnmeldungen = r.StudentAnzAnmeldungen;
                        v.AnmeldungGenehmigt = r.AnmeldungGenehmigt;
                        v.PraesenzPruefung = r.PraesenzPruefung;
                        
                        // Dozent and the date range come from the booking's constellation, so an
                        // unbooked seminar keeps their default values.
                        v.Dozent = r.Dozent;

                        v.MaxAnmeldungen = r.MaxAnmeldungen;
                        v.SeminarForm = r.SeminarForm;
                        v.VonDatum = r.VonDatum;
                        v.BisDatum = r.BisDatum;
                        v.Ort = r.Ort;

                        v.IstPraesenzPflicht = r.IstPraesenzPflicht;
                    }
                }
            }

            // Returns the seminar list, not the bookings: a booking whose ID matches no
            // non-deleted seminar is dropped, and seminars without a booking come back with only
            // the seminar query's values.
            return queryV;
        }
    }
}
