/*
 * Shifts a participant's course schedule for a rest period, sets a care period with an optional
 * invoice payment, and picks an existing payment to copy billing details from.
 * SetTeilnehmerRuhezeit loads the enrollment fresh in its own context, moves open dates by a month
 * count, records a rest-period row and four protocol entries, then saves once.
 * SetTeilnehmerBetreuungszeitraum instead changes the passed-in entity and saves nothing itself.
 * It uses GetCurrentZahlung to copy the address and SEPA direct-debit type from an earlier
 * payment.
 */
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using ProtokollArt = lorvirex.AcademyOne.Models.Core.Enums.ProtokollArt;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerRuhezeit
    {
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        private readonly IDbContextFactory<A1_ProtokollContext> a1ProtokollContextFactory;
        private readonly VerwaltungRepository a1VerwaltungRepository;
        private readonly TeilnehmerPrüfungsanmeldung tnPruefungsanmeldung;

        public TeilnehmerRuhezeit(VerwaltungRepository repository, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung, IDbContextFactory<A1_ProtokollContext> contextFactoryProtokoll, TeilnehmerPrüfungsanmeldung pruefungsanmeldung)
        {
            a1VerwaltungContextFactory = contextFactoryVerwaltung;
            a1ProtokollContextFactory = contextFactoryProtokoll;
            a1VerwaltungRepository = repository;
            tnPruefungsanmeldung = pruefungsanmeldung;
        }

        public void SetTeilnehmerRuhezeit(StudentKur teilnehmer, DateTime from, DateTime to)
        {
            int monateRuheZeit = 0;
            // The first branch applies when from is the last day of its month at midnight, e.g. 31
            // Jan 2024 to 31 Mar 2024 gives 2 months. The second branch counts a started month of
            // to as a whole month when to.Day > 1: 15 Jan 2024 to 10 Mar 2024 gives (24288+4) -
            // (24288+1) = 3.
            if (from == new DateTime(from.Year, from.Month, 1).AddMonths(1).AddDays(-1))
            {
                monateRuheZeit = (to.Month - from.Month) + 12 * (to.Year - from.Year);
            }
            else
            {
                monateRuheZeit = (to.Year * 12 + (to.Day > 1 ? to.Month + 1 : to.Month)) - (from.Year * 12 + from.Month);
            }

            // A rest period within one calendar month yields 0, which still shifts everything by
            // one month. Only zero is replaced here.
            monateRuheZeit = monateRuheZeit == 0 ? 1 : monateRuheZeit;

            using (A1VerwaltungContext context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // Single throws unless exactly one enrollment matches. The six collections are
                // eager-loaded so the date filters below run in memory on entities tracked by this
                // context, which lets SaveChanges persist the shifted dates.
                StudentKur studentKurs = context.StudentKurs
                    .Include(t => t.StudiumLHs)
                    .Include(t => t.StudiumLZModules)
                    .Include(t => t.Zahlungs)
                    .Include(t => t.StudiumLZs)
                    .Include(t => t.StudiumLHModuls)
                    .Include(t => t.TeilnehmerModules)
                    .Single(sk => sk.STUDID == teilnehmer.STUDID && sk.KURSKEY == teilnehmer.KURSKEY);

                // Only items dated on or after from are moved. Letters must still be unsent and
                // payments still unpaid, while learning checks and modules move regardless of
                // completion. A null date reads as DateTime.MinValue and so is never selected.
                List<StudiumLH> studiumLHs = studentKurs.StudiumLHs.Where(z => z.Versanddatum.GetValueOrDefault() >= from && !z.verschicktDat.HasValue).ToList();
                List<StudiumLHModul> studiumLHModule = studentKurs.StudiumLHModuls.Where(z => z.Versanddatum.GetValueOrDefault() >= from && !z.verschicktDat.HasValue).ToList();
                List<Zahlung> zahlungen = studentKurs.Zahlungs.Where(z => z.ZahlDatSoll.GetValueOrDefault() >= from && !z.ZahlDatIST.HasValue).ToList();
                List<StudiumLZ> studiumLZ = studentKurs.StudiumLZs.Where(z => z.LZDatum.GetValueOrDefault() >= from).ToList();
                List<StudiumLZModule> studiumLZModule = studentKurs.StudiumLZModules.Where(z => z.LZDatum.GetValueOrDefault() >= from).ToList();
                List<TeilnehmerModule> studentModule = studentKurs.TeilnehmerModules.Where(z => z.StartDatum.GetValueOrDefault() >= from).ToList();

                // AddMonths clamps to the month end, so a date of 31 Jan 2024 shifted by one month
                // becomes 29 Feb 2024.
                studiumLHs.ForEach(z => z.Versanddatum = z.Versanddatum.GetValueOrDefault().AddMonths(monateRuheZeit));
                studiumLHModule.ForEach(z => z.Versanddatum = z.Versanddatum.GetValueOrDefault().AddMonths(monateRuheZeit));
                zahlungen.ForEach(z => z.ZahlDatSoll = z.ZahlDatSoll.GetValueOrDefault().AddMonths(monateRuheZeit));
                studiumLZ.ForEach(z => { z.LZDatum = z.LZDatum.GetValueOrDefault().AddMonths(monateRuheZeit); });
                studiumLZModule.ForEach(z => { z.LZDatum = z.LZDatum.GetValueOrDefault().AddMonths(monateRuheZeit); });
                studentModule.ForEach(z => { z.StartDatum = z.StartDatum.GetValueOrDefault().AddMonths(monateRuheZeit); });

                // The stored record keeps the exact from and to dates, not the rounded month
                // count.
                context.Ruhezeitens.Add(new() { ID = IDGenerator.GenerateNextShallowID(), StudID = teilnehmer.STUDID, KursKey = teilnehmer.KURSKEY, Beginn = from, Ende = to });

                string aenderungen = $"Teilnehmer nimmt Ruhezeit von {from.ToShortDateString()} bis {to.ToShortDateString()}";
                string beschreibung = "";
                // The same text is logged under four protocol categories. Each call gets its own
                // protocol context from the factory, and this context's SaveChanges runs only
                // after all four.
                context.WriteTeilnehmerProtokollChanges(a1ProtokollContextFactory.CreateDbContext(), beschreibung, "Ruhezeit Eintrag", aenderungen, ProtokollArt.Sachbearbeitung, teilnehmer.STUDID, teilnehmer.KURSKEY);
                context.WriteTeilnehmerProtokollChanges(a1ProtokollContextFactory.CreateDbContext(), beschreibung, "Ruhezeit Eintrag", aenderungen, ProtokollArt.Laufzeiten, teilnehmer.STUDID, teilnehmer.KURSKEY);
                context.WriteTeilnehmerProtokollChanges(a1ProtokollContextFactory.CreateDbContext(), beschreibung, "Ruhezeit Eintrag", aenderungen, ProtokollArt.Zahlung, teilnehmer.STUDID, teilnehmer.KURSKEY);
                context.WriteTeilnehmerProtokollChanges(a1ProtokollContextFactory.CreateDbContext(), beschreibung, "Ruhezeit Eintrag", aenderungen, ProtokollArt.Leistungen, teilnehmer.STUDID, teilnehmer.KURSKEY);

                context.SaveChanges();
            }
        }


        /// <summary>
        /// Works only on the given entity graph, so the caller must save it. teilnehmer.Zahlungs,
        /// StudiumDokumentes and STUD.Adresses must already be loaded for the checks below to see
        /// data.
        /// </summary>
        public void SetTeilnehmerBetreuungszeitraum(StudentKur teilnehmer, DateTime von, DateTime bis, DateTime? umsatzDat, bool addZahlung, decimal price, IVerwaltungRepository verwaltungRepository)
        {
            teilnehmer.BetreuungBeginn = von;
            teilnehmer.BetreuungEnde = bis;

            if (addZahlung)
            {
                Zahlung zahlung = new Zahlung();

                bool addDocuments = teilnehmer.Zahlungs.Any();

                if (teilnehmer.StudiumDokumentes.Any())
                {
                    // Only when a payment is added does every document get its end date moved to
                    // the new care end.
                    teilnehmer.StudiumDokumentes.ToList().ForEach((StudiumDokumente d) =>
                        {
                            d.DatumBis = bis;
                        });
                }

                if (umsatzDat.HasValue)
                {
                    // With the UseFaelligkeiten setting on, payment is due today and umsatzDat is
                    // kept only as the due date. Otherwise both fields take umsatzDat. Without
                    // umsatzDat both stay null.
                    zahlung.ZahlDatSoll = this.a1VerwaltungRepository.Settings.UseFaelligkeiten ? DateTime.Today : umsatzDat;
                    zahlung.FaelligkeitDat = umsatzDat;
                }

                zahlung.BetragSoll = price;
                zahlung.StudentKur = teilnehmer;
                zahlung.einganggebucht = false;
                // The template is looked up before the new payment is added further down, so the
                // new payment cannot be chosen as its own template.
                Zahlung? tCZahlung = this.GetCurrentZahlung(teilnehmer);
                if (tCZahlung != null)
                {
                    zahlung.Adresse = tCZahlung.Adresse;
                    zahlung.SepaLastschriftArt = tCZahlung.SepaLastschriftArt;
                }
                else
                {
                    // Any runs first so that a participant without a main address gets a null
                    // Adresse instead of an exception from Single. Single still throws if more
                    // than one address is marked as main.
                    zahlung.Adresse = teilnehmer.STUD.Adresses.Any((Adresse a) => a.Haupt == true) ? teilnehmer.STUD.Adresses.Single((Adresse a) => a.Haupt == true).AID : null;
                }

                zahlung.Rechnung = true;
                zahlung.ZahlformID = 3;
                zahlung.GebuehrArtID = 14;

                teilnehmer.Zahlungs.Add(zahlung);
            }

            // Status "o" becomes "p". A status history entry starting now is added to the
            // participant's StatusVerlaufs, so it is saved with the participant.
            if (teilnehmer.StatusID == "o")
            {
                StatusVerlauf verlauf = new StatusVerlauf();

                verlauf.ID = IDGenerator.GenerateNextShallowID();
                verlauf.Beginn = DateTime.Now;
                verlauf.StatusID = "p";
                teilnehmer.StatusVerlaufs.Add(verlauf);

                teilnehmer.StatusID = "p";
            }
        }

        public Zahlung? GetCurrentZahlung(StudentKur teilnehmer)
        {
            if (teilnehmer.Zahlungs != null && teilnehmer.Zahlungs.Any())
            {
                // Only payments with an address count. The earliest payment due in the current
                // month is preferred, then the earliest future one. For example, if today is 15
                // May and payments fall on 1 Apr, 20 May and 1 Jun, the result is 20 May. Without
                // May it would be 1 Jun.
                Zahlung? z = teilnehmer.Zahlungs.OrderBy((Zahlung z) => z.ZahlDatSoll).FirstOrDefault((Zahlung z) => z.ZahlDatSoll.GetValueOrDefault().Year == DateTime.Today.Year && z.ZahlDatSoll.GetValueOrDefault().Month == DateTime.Today.Month && z.Adresse.HasValue)
                        ?? teilnehmer.Zahlungs.OrderBy((Zahlung z) => z.ZahlDatSoll).FirstOrDefault((Zahlung z) => z.ZahlDatSoll.GetValueOrDefault() > DateTime.Today && z.Adresse.HasValue);
                if (z == null)
                {
                    // If there is no current or future match, the latest past payment is used.
                    // Because OrderByDescending sorts a null date last, a payment without a due
                    // date is picked only when no dated past payment exists.
                    z = teilnehmer.Zahlungs.OrderByDescending((Zahlung z) => z.ZahlDatSoll).FirstOrDefault((Zahlung z) => z.ZahlDatSoll.GetValueOrDefault() < DateTime.Today && z.Adresse.HasValue);
                }

                return (z);
            }

            return null;
        }
    }
}
