/*
 * Reads dunning and invoice candidates from the A1VerwaltungContext, each method opening its own
 * short-lived context from the injected factory and running one no-tracking query. Both queries
 * read the repository's UseFaelligkeiten setting to choose whether FaelligkeitDat or ZahlDatSoll
 * is the relevant payment date. GetMahnungsItems returns one row per student-course that still has
 * an open balance. GetRechnungsItems groups the payments of one calendar month into invoice items.
 * The methods share no state besides the repository and the factory, so they can be called in any
 * order.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Rechnungswesen;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Rechnungswesen
{
    public class ReweService
    {
        /// <summary>
        /// Supplies the UseFaelligkeiten setting and the current Institut, read at each call.
        /// </summary>
        private readonly VerwaltungRepository verwaltungRepository;
        /// <summary>
        /// Each query gets its own context instance, which is disposed when the method returns.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;


        public ReweService(VerwaltungRepository repository, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung)
        {
            this.a1VerwaltungContextFactory = contextFactoryVerwaltung;
            this.verwaltungRepository = repository;
        }

        /// <summary>
        /// The open amount of a student-course is BetragSoll minus BetragIST summed over all its
        /// payments, with null amounts counting as 0, minus all partial payments. For example, Soll
        /// 100, IST 30 and partial payments of 20 leave 50. A course that is fully paid or overpaid
        /// (0 or less) is dropped. erstesSaeumnis is the earliest due or target date among all of
        /// its payments.
        /// </summary>
        public async Task<List<MahnungsItem>> GetMahnungsItems(DateTime verzugsDatum, DateTime dateVon, DateTime dateBis)
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();

            // Captured before the query so the same date choice applies to every row of this call.
            var useFaelligkeit = verwaltungRepository.Settings.UseFaelligkeiten;
            // Student-course rows with any of these StatusID values are excluded.
            var invalidStatus = new HashSet<string>() { "n", "w", "t" };

            // Set before the query runs, so the change tracker is bypassed for this read-only
            // call.
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Restricted to courses of the repository's current Institut; the offen > 0 filter
            // runs on the projected balance, so only courses still owing money reach MahnungsItem.
            var studentKurs = await context.StudentKurs
                .Where(sk => sk.KURSKEYNavigation.Institut == verwaltungRepository.Institut.INSTITUTID)
                .Where(sk => !invalidStatus.Contains(sk.StatusID))
                .Select(sk => new
                {
                    erstesSaeumnis = useFaelligkeit ? sk.Zahlungs.Min(y => y.FaelligkeitDat) : sk.Zahlungs.Min(x => x.ZahlDatSoll),
                    offen = sk.Zahlungs.Sum(x => (x.BetragSoll ?? 0) - (x.BetragIST ?? 0)) - sk.Zahlungs.SelectMany(z => z.TeilZahlungens).Sum(tz => tz.Zahlungsbetrag),
                    offenePosten = sk.Zahlungs.Where(z => z.GebuehrArtID != 24)
                        .Where(z => (useFaelligkeit ? z.FaelligkeitDat < verzugsDatum : z.ZahlDatSoll < verzugsDatum) || z.GebuehrArtID == 8)
                        .Where(x => (x.BetragSoll ?? 0) - ((x.BetragIST ?? 0) + x.TeilZahlungens.Sum(tz => tz.Zahlungsbetrag)) > 0)
                        .Select(x => new
                        {
                            Datum = useFaelligkeit ? x.FaelligkeitDat : x.ZahlDatSoll,
                            Forderung = x.BetragSoll,
                            Eingang = x.BetragIST + x.TeilZahlungens.Sum(t => t.Zahlungsbetrag),
                            AdressId = x.Adresse,
                            Firma = x.AdresseNavigation.Firma1,
                            x.AdresseNavigation.Firma2,
                            x.AdresseNavigation.Strasse,
                            x.AdresseNavigation.Plz,
                            x.AdresseNavigation.Ort,
                            x.AdresseNavigation.Land,
                            x.AdresseNavigation.Rolle,
                            x.AdresseNavigation.PID
                        })
                        .ToList(),
                    STUDID = sk.STUDID,
                    KURSKEY = sk.KURSKEY,
                    sk.STUD.PIDNavigation.AnredeNavigation.Anrede,
                    sk.STUD.PIDNavigation.Vorname,
                    sk.STUD.PIDNavigation.Nachname,
                    sk.ZEDatum,
                    sk.MADatum,
                    sk.LMDatum,
                    sk.RADatum,
                    sk.Vstoppdatum,
                    sk.KURSKEYNavigation.Studgangbez,
                    sk.StatusID,
                    sk.Mahnsonderfall
                })
                .Where(y => y.offen > 0)
                .Select(x => new MahnungsItem
                {
                    STUDID = x.STUDID,
                    KURSKEY = x.KURSKEY,
                    offpost = x.offen,
                    erstesSaeumnis = x.erstesSaeumnis,
                    Anrede = x.Anrede,
                    Vorname = x.Vorname,
                    Nachname = x.Nachname,
                    ZEDatum = x.ZEDatum,
                    MADatum = x.MADatum,
                    LMDatum = x.LMDatum,
                    RADatum = x.RADatum,
                    Vstoppdatum = x.Vstoppdatum,
                    Studgangbez = x.Studgangbez,
                    StatusID = x.StatusID, Mahnsonderfall = x.Mahnsonderfall
                })
                .ToListAsync();

            // The row order is whatever the database returns, because the query has no OrderBy.
            return studentKurs;
        }

        /// <summary>
        /// Returns one RechnungsItem per recipient and course combination whose payments fall in
        /// the calendar month of forderungsDatum and are marked for invoicing. If
        /// verschickteRechnung is true, it selects payments that already carry a RechnDat; if
        /// false, it selects those without one.
        /// </summary>
        public async Task<List<RechnungsItem>> GetRechnungsItems(DateTime forderungsDatum, DateTime fristDatum, bool verschickteRechnung)
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();

            var useFälligkeit = verwaltungRepository.Settings.UseFaelligkeiten;
            // Builds a half-open month window. A forderungsDatum on the 17th gives the 1st of that
            // month up to, but not including, the 1st of the next month.
            var dtVon = new DateTime(forderungsDatum.Year, forderungsDatum.Month, 1);
            // For December, AddMonths rolls the end of the window into January of the following
            // year.
            var dtBis = dtVon.AddMonths(1);

            // The returned Zahlung entities are untracked, so edits to them are not saved through
            // this context.
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Payments need Rechnung set to true (null counts as false) and a BetragSoll above 0,
            // and their student-course must not have StatusID w, n or s. The group key spans
            // address, person, course, language, e-mail and RechnungPerPost, so two payments merge
            // into one item only when all of these match. DatVon becomes the earliest relevant
            // date in the group, and Zahlungs carries the grouped payment rows. Email comes from
            // the first contact record returned for the person.
            var zahlung = await context.Zahlungs
                .Where(z => (useFälligkeit ? (z.FaelligkeitDat >= dtVon && z.FaelligkeitDat < dtBis) : (z.ZahlDatSoll >= dtVon && z.ZahlDatSoll < dtBis))
                    && z.RechnDat.HasValue == verschickteRechnung && (z.Rechnung ?? false) == true && z.StudentKur.StatusID != "w"
                    && z.StudentKur.StatusID != "n" && z.StudentKur.StatusID != "s" && (z.BetragSoll ?? 0) > 0)
                .Select(z => new
                {
                    z.AdresseNavigation.PIDNavigation.Vorname,
                    z.AdresseNavigation.PIDNavigation.Nachname,
                    z.AdresseNavigation.Strasse,
                    AID = z.Adresse,
                    z.AdresseNavigation.Firma1,
                    z.AdresseNavigation.Firma2,
                    Anrede = z.AdresseNavigation.PIDNavigation.AnredeNavigation.Anrede ?? String.Empty,
                    z.KURSKEY,
                    z.AdresseNavigation.Land,
                    LCID = z.StudentKur.KURSKEYNavigation.STUDGANGKEYNavigation.LCID,
                    z.AdresseNavigation.Ort,
                    z.AdresseNavigation.Plz,
                    z.AdresseNavigation.Postfach,
                    z.StudentKur.KURSKEYNavigation.Studgangbez,
                    z.StudentKur.KURSKEYNavigation.STUDGANGKEY,
                    z.StudentKur.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.Bereich,
                    z.STUDID,
                    Email = z.AdresseNavigation.PIDNavigation.Kontaktdatens.FirstOrDefault().EmailPriv,
                    RechnungPerPost = z.StudentKur.RechnungPerPost ?? false,
                    DatVon = dtVon,
                    Zahlungs = z
                })
                .GroupBy(t => new
                {
                    t.Vorname,
                    t.Nachname,
                    t.Strasse,
                    t.Plz,
                    t.Ort,
                    t.Land,
                    t.Firma1,
                    t.Firma2,
                    t.Postfach,
                    t.Studgangbez,
                    t.AID,
                    t.STUDGANGKEY,
                    t.STUDID,
                    t.KURSKEY,
                    t.Anrede,
                    t.LCID,
                    t.Bereich,
                    t.Email,
                    t.RechnungPerPost
                })
                .Select(z => new RechnungsItem
                {
                    Vorname = z.Key.Vorname,
                    AID = z.Key.AID,
                    Anrede = z.Key.Anrede,
                    //fromDate
                    DatVon = z.Select(x => x.Zahlungs).Min(p => useFälligkeit ? p.FaelligkeitDat : p.ZahlDatSoll),

                    Email = z.Key.Email,
                    Firma1 = z.Key.Firma1,
                    Firma2 = z.Key.Firma2,
                    KURSKEY = z.Key.KURSKEY,
                    Land = z.Key.Land,
                    LCID = z.Key.LCID,
                    Nachname = z.Key.Nachname,
                    Ort = z.Key.Ort,
                    Plz = z.Key.Plz,
                    Postfach = z.Key.Postfach,
                    Strasse = z.Key.Strasse,
                    Studgangbez = z.Key.Studgangbez,
                    STUDGANGKEY = z.Key.STUDGANGKEY,
                    STUDID = z.Key.STUDID,
                    Bereich = z.Key.Bereich,
                    Zahlungs = z.Select(s => s.Zahlungs),
                    RechnungPerPost = z.Key.RechnungPerPost
                })
                .ToListAsync();

            // The list is unordered, and it is empty when no payment matches the month and the
            // flags.
            return zahlung;
        }

    }
}
