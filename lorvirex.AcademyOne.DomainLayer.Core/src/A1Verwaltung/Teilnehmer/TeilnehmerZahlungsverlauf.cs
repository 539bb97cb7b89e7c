/*
 * Builds the payment-history view model for one student and course, optionally narrowed to one
 * billing address through aid, and answers yes/no questions about open or overdue payments.
 * Zahlungsverlauf starts four loaders at the same time: one for the header with totals and bank
 * details, and one each for the payment list, the return debits and the partial payments. It then
 * attaches the three lists to the header. Every method opens its own context from the factory and
 * turns tracking off, so the concurrent loaders never share a context and nothing read here is
 * tracked for saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungsverlauf;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public class TeilnehmerZahlungsverlauf
{
    /// <summary>
    /// Each method creates its own short-lived context from this factory, which is what lets the
    /// four loaders in Zahlungsverlauf run at once.
    /// </summary>
    private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
    /// <summary>
    /// Supplies Settings (sort mode, days of delay) and Institut data that are read inside the
    /// queries below.
    /// </summary>
    private readonly VerwaltungRepository a1VerwaltungRepository;

    public TeilnehmerZahlungsverlauf(IDbContextFactory<A1VerwaltungContext> verwaltungContextFactory, VerwaltungRepository verwaltungRepository)
    {
        this.a1VerwaltungContextFactory = verwaltungContextFactory;
        this.a1VerwaltungRepository = verwaltungRepository;
    }

    public async Task<ZahlungsverlaufViewModel> Zahlungsverlauf(int studid, string kurskey, int? aid)
    {
        // The tasks are started before anything is awaited, so the four database round trips
        // overlap instead of running one after another.
        Task<ZahlungsverlaufViewModel> reportParameterTask = LoadReportParameter(studid, kurskey, aid);
        Task<List<ZahlungsverlaufZahlungViewModel>> zahlungsverlaufTask = LoadZahlungsverlauf(studid, kurskey, aid);
        Task<List<ZahlungsverlaufRLViewModel>> rueklastschriftenTask = LoadRuecklastschriften(studid, kurskey, aid);
        Task<List<ZahlungsverlaufTZViewModel>> teilzahlungenTask = LoadTeilzahlungen(studid, kurskey, aid);

        await Task.WhenAll(reportParameterTask, zahlungsverlaufTask, rueklastschriftenTask, teilzahlungenTask);

        // The header object from LoadReportParameter is the container, and the three lists are set
        // on it after every task has finished.
        var result = reportParameterTask.Result;

        result.Ruecklastschriften = rueklastschriftenTask.Result;
        result.Teilzahlungen = teilzahlungenTask.Result;
        result.Zahlungen = zahlungsverlaufTask.Result;

        return result;
    }

    private async Task<ZahlungsverlaufViewModel> LoadReportParameter(int studid, string kurskey, int? aid)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        // SingleOrDefaultAsync yields null when no StudentKurs row matches and throws when more
        // than one does. A missing ZahlformID falls back to 3. Summe adds up BetragSoll and
        // SummeEingeange adds up BetragIST plus every partial payment, both formatted as currency
        // in the current culture. For example, BetragIST values of 100 and null with partial
        // payments of 50 and 25 give 175.
        var result = await context.StudentKurs
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
            .Select(x => new ZahlungsverlaufViewModel
            {
                STUDID = x.STUDID,
                KURSKEY = x.KURSKEY,
                Studiengang = x.KURSKEYNavigation.STUDGANGKEYNavigation.Studiengang,
                VollerName = x.STUD.PIDNavigation.VollerName,
                StandardZahlform = x.ZahlformID ?? 3,
                VerlaufZahlformen = 
                    x.Zahlungs
                        .Where(s => (!aid.HasValue || s.Adresse == aid) 
                                    && s.ZahlformID.HasValue)
                        .Select(x => x.ZahlformID ?? 0)
                        .ToList(),
                Summe = 
                        x.Zahlungs.Where(s => (!aid.HasValue || s.Adresse == aid))
                            .Sum(z => z.BetragSoll ?? 0).ToString("C"),
                SummeEingeange= 
                        (x.Zahlungs.Where(s => (!aid.HasValue || s.Adresse == aid))
                                .Sum(s => s.BetragIST ?? 0)
                            + x.Zahlungs.Where(s => (!aid.HasValue || s.Adresse == aid))
                                .SelectMany(s => s.TeilZahlungens)
                                .Sum(s => s.Zahlungsbetrag)).ToString("C")
            })
            .SingleOrDefaultAsync();

        if (result != null)
        {
            // A second, synchronous query reads the Bereich of the course's Studiengang, which
            // provides the account holder title and the bank references for the bank-detail block.
            var bereich = context.StudentKurs
                .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                .Select(x => new
                {
                    x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.Titel,
                    x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.BereichBankID,
                    x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.BereichBankUB
                })
                .SingleOrDefault();

            // Which bank block gets filled depends on result.Zahlform: transfer shows the
            // receiving institute bank, and direct debit shows the student's own current bank.
            if (bereich != null && result.Zahlform == (int)Zahlformen.Überweisung)
            {
                // If the Bereich has neither bank reference, the institute bank marked as default
                // for transfers is used, and SingleOrDefault throws if several are marked.
                // Otherwise BereichBankUB takes priority over BereichBankID.
                int? bank = bereich switch
                {
                    { BereichBankID: null, BereichBankUB: null } =>
                        context.InstitutBanks
                            .Where(i => i.IsDefault == true && i.Zahlform == (int)Zahlformen.Überweisung)
                            .Select(x => x.ID)
                            .SingleOrDefault(),
                    { BereichBankUB: not null } when result.Zahlform == (int)Zahlformen.Überweisung => bereich.BereichBankUB.Value,
                    _ => bereich.BereichBankID
                };

                // Looks up the chosen bank. If no row matches, bankInfo is null and every bank
                // field below falls back to an empty string.
                var bankInfo = context.InstitutBanks
                    .Where(s => s.ID == bank)
                    .Select(x => new
                    {
                        Bank = x.Bank ?? string.Empty,
                        x.BLZ,
                        x.Konto,
                        SWIFT_BIC = x.SWIFT_BIC ?? string.Empty,
                        IBAN = x.IBAN ?? string.Empty
                    })
                    .SingleOrDefault();

                result.Kreditinstitut = HttpUtility.HtmlEncode(bankInfo?.Bank) ?? string.Empty;
                // BLZ and Konto are numeric here and are turned into plain digit strings with the
                // general format.
                result.BLZ = bankInfo?.BLZ?.ToString("G0") ?? string.Empty;
                result.Konto = bankInfo?.Konto?.ToString("G0") ?? string.Empty;
                result.BIC = bankInfo?.SWIFT_BIC ?? string.Empty;
                result.IBAN = bankInfo?.IBAN ?? string.Empty;
                result.Kontoinhaber = HttpUtility.HtmlEncode(bereich.Titel) ?? string.Empty;
                result.Referenznummer = string.Empty;
                result.GlaeubigerID = string.Empty;
                // The payment reference is "studid-kurskey" with ampersands escaped for markup.
                // For example, 42 and "K&1" become "42-K&amp;1".
                result.Verwendungszweck = $"{studid}-{kurskey}".Replace("&", "&amp;") ?? string.Empty;
            }
            else if (bereich != null && result.Zahlform == (int)Zahlformen.Lastschrift)
            {
                // For direct debit the creditor ID comes from the Bereich when it has its own
                // bank, and from the institute otherwise. The account data comes from the student
                // course's current bank.
                var e = context.StudentKurs
                    .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .Select(x => new
                    {
                        Titel = x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.Titel,
                        GlaeubigerId = x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.BereichBankID.HasValue
                            ? x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.GlaeubigerId
                            : a1VerwaltungRepository.Institut.GlaeubigerId,
                        Blz = x.aktBankNavigation.Blz,
                        Kontonummer = x.aktBankNavigation.Kontonummer,
                        SWIFT_BIC = x.aktBankNavigation.SWIFT_BIC,
                        IBAN = x.aktBankNavigation.IBAN,
                        Bankname = x.aktBankNavigation.Bankname,
                        Empfaenger = x.aktBankNavigation.Empfaenger,
                        Mandatsreferenznummer = string.Format("{0}-{1}", x.STUDID, x.KURSKEY)
                    })
                    .SingleOrDefault();

                result.Kreditinstitut = HttpUtility.HtmlEncode(e?.Bankname) ?? string.Empty;
                result.BLZ = e?.Blz ?? string.Empty;
                result.Konto = e?.Kontonummer ?? string.Empty;
                result.BIC = e?.SWIFT_BIC ?? string.Empty;
                result.IBAN = e?.IBAN ?? string.Empty;
                result.Kontoinhaber = HttpUtility.HtmlEncode(e?.Empfaenger) ?? string.Empty;
                // The mandate reference also has its spaces removed. For example, 42 and "K 1"
                // become "42-K1".
                result.Referenznummer = e?.Mandatsreferenznummer?.Replace(" ", string.Empty)?.Replace("&", "&amp;") ?? string.Empty;
                result.GlaeubigerID = e?.GlaeubigerId ?? string.Empty;
                result.Verwendungszweck = string.Empty;
            }

            // Cleared whenever a header was found, whichever branch ran or if none did.
            result.FooterMitte = string.Empty;
        }

        return result;
    }

    private async Task<List<ZahlungsverlaufZahlungViewModel>> LoadZahlungsverlauf(int studid, string kurskey, int? aid)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Collects, synchronously, the IDs of every payment of this student and course that has a
        // return-debit row, without the address filter. These payments are left out of the list
        // below and are reported by LoadRuecklastschriften instead.
        var rls = context.ZahlungRLs
            .Where(s => s.Zahlung.STUDID == studid
                        && s.Zahlung.KURSKEY == kurskey)
            .Select(x => x.ZahlungID).ToHashSet();
        // The amount received is BetragIST plus all partial payments, for example 100 + 30 + 20 =
        // 150. When partial payments exist, the receipt date is the latest partial payment date
        // and ZahlDatIST is not used.
        return await context.Zahlungs
            .Where(s => s.STUDID == studid
                        && s.KURSKEY == kurskey
                        && (!aid.HasValue || s.Adresse == aid)
                        && !rls.Contains(s.ZahlungID))
            .Select(x => new ZahlungsverlaufZahlungViewModel
            {
                GebuehrArt = x.GebuehrArt.Beschreibung,
                ZahlungID = x.ZahlungID,
                BetragSoll= x.BetragSoll ?? 0,
                Zahlungseingang = x.TeilZahlungens.Any()
                    ? x.TeilZahlungens.Sum(tz => tz.Zahlungsbetrag) + (x.BetragIST ?? 0)
                    : x.BetragIST ?? 0,
                FaelligkeitDat = x.FaelligkeitDat,
                ZahlDatSoll = x.ZahlDatSoll,
                Zahlform = x.Zahlform.Zahlform1,
                ZahlungsEingangDatum = x.TeilZahlungens.Any()
                    ? x.TeilZahlungens.Max(x => x.Zahlungsdatum)
                    : (DateTime?)x.ZahlDatIST,
                Firma = x.AdresseNavigation.Firma1,
                Vorname = x.AdresseNavigation.PIDNavigation.Vorname,
                Nachname = x.AdresseNavigation.PIDNavigation.Nachname
            })
            .OrderBy(x => a1VerwaltungRepository.Settings.UseFaelligkeiten
                ? x.FaelligkeitDat
                : x.ZahlDatSoll)
            .ThenBy(s => s.ZahlDatSoll)
            .ToListAsync();
    }

    private async Task<List<ZahlungsverlaufRLViewModel>> LoadRuecklastschriften(int studid, string kurskey, int? aid)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        // Each row reports the returned payment's own amounts, but its ZahlungID is taken from
        // BezugZahlungID, the payment it refers to.
        return await context.ZahlungRLs
            .Where(s => s.Zahlung.STUDID == studid
                        && s.Zahlung.KURSKEY == kurskey
                        && (!aid.HasValue || s.Zahlung.Adresse == aid))
            .Select(x => new ZahlungsverlaufRLViewModel
            {
                GebuehrArt = x.Zahlung.GebuehrArt.Beschreibung,
                ZahlungID = x.BezugZahlungID,
                Betrag = x.Zahlung.BetragSoll ?? 0,
                BetragIST = x.Zahlung.BetragIST ?? 0
            })
            .ToListAsync();
    }

    private async Task<List<ZahlungsverlaufTZViewModel>> LoadTeilzahlungen(int studid, string kurskey, int? aid)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Flattens the partial payments of every payment that matches the student, course and
        // optional address into a single unsorted list.
        return await context.Zahlungs
            .Where(s => s.STUDID == studid
                        && s.KURSKEY == kurskey
                        && (!aid.HasValue || s.Adresse == aid))
            .SelectMany(s => s.TeilZahlungens)
            .Select(x => new ZahlungsverlaufTZViewModel
            {
                ZahlungsID= x.ZahlungsID,
                Zahlungsbetrag = x.Zahlungsbetrag,
                Zahlungsdatum = x.Zahlungsdatum
            })
            .ToListAsync();
    }

    /// <summary>
    /// Returns true at once if the student course has an RADatum. Otherwise it returns true if any
    /// payment still has BetragSoll minus (BetragIST plus partial payments) above zero. For
    /// example, 500 − (300 + 150) = 50 counts as open.
    /// </summary>
    public async Task<bool> HasOffenePosten(int studid, string kurskey, System.DateTime? datumForderung = null)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        if (await context.StudentKurs.AnyAsync(sk =>  sk.STUDID == studid 
                                                      && sk.KURSKEY == kurskey
                                                      && sk.RADatum.HasValue))
        {
            return true;
        }

        return context.Zahlungs
            .Where(z => z.STUDID == studid && z.KURSKEY == kurskey)
            .Where(z => datumForderung.HasValue ? datumForderung >= z.FaelligkeitDat : true)
            .Any(x => (x.BetragSoll ?? 0) - ((x.BetragIST ?? 0) + x.TeilZahlungens.Sum(tz => tz.Zahlungsbetrag)) > 0);
    }

    /// <summary>
    /// Uses the same open-balance rule as HasOffenePosten, limited to payments whose GebuehrArtID
    /// is 3, and ignores RADatum.
    /// </summary>
    public async Task<bool> HasOffenePruefungsgebuehr(int studid, string kurskey)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        return context.Zahlungs
            .Where(z => z.STUDID == studid && z.KURSKEY == kurskey && z.GebuehrArtID == 3)
            .Any(x => (x.BetragSoll ?? 0) - ((x.BetragIST ?? 0) + x.TeilZahlungens.Sum(tz => tz.Zahlungsbetrag)) > 0);
    }

    /// <summary>
    /// Returns true if any payment's due date, or its target payment date, plus TageVerzugZE days
    /// has reached today. For example, with 14 days, a payment due on day 1 counts from day 15.
    /// Amounts are not looked at, so payments that are already settled also count.
    /// </summary>
    public async Task<bool> CheckMahndaten(int studid, string kurskey)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        return await context.Zahlungs
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
            .AnyAsync(u => u.FaelligkeitDat.HasValue && u.FaelligkeitDat.Value.AddDays(a1VerwaltungRepository.Settings.TageVerzugZE) <= System.DateTime.Today
                           || u.ZahlDatSoll.HasValue && u.ZahlDatSoll.Value.AddDays(a1VerwaltungRepository.Settings.TageVerzugZE) <= System.DateTime.Today);
    }
}
