/*
 * Represents one event a participant is linked to, with capacity counts, dates and release flags,
 * and derives display and status values from them. Datum and OrtsAngabe build display text.
 * FreiePlaetze feeds RestKapazitaet and HasFreiePlaetze. Several flags compare DatumVon and
 * DatumBis with the current day or time. Every derived value is recomputed on each read and keeps
 * no state of its own.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TeilnehmerEvent
    {
        public int AnmeldeFristInTagenVorher { get; set; }
        public int AnzahlWarteliste { get; set; }
        public int AnzahlWartelisteExtern { get; set; }
        public int AnzahlTage { get; set; }
        public int AnzahlAngemeldet { get; set; }
        public int AnzahlAngemeldetExtern { get; set; }
        /// <summary>
        /// True when the event start minus the maximum lead months is still after today. If
        /// either value is missing it is false.
        /// </summary>
        public bool AnmeldungNochNichtMoeglich { get => DatumVon.HasValue && MaxFristMonateAnmeldungSeminar.HasValue && (DatumVon.Value.AddMonths(-MaxFristMonateAnmeldungSeminar.Value) > DateTime.Today); }
        public bool Abgesagt { get; set; }
        public bool Angemeldet { get; set; }
        public bool Bestanden { get; set; }
        public float? Bewertung { get; set; }
        /// <summary>
        /// Builds the display date. With DatumFreigabe set, it shows the exact day or range, adding
        /// times unless the start hour is 0. Without it, only the month is shown, or "N. N." when
        /// there is no start date.
        /// </summary>
        public string Datum
        {
            get
            {
                if (DatumFreigabe)
                {
                    if (DatumVon.HasValue && DatumBis.HasValue)
                    {
                        if (DatumVon.Value.Date == DatumBis.Value.Date)
                        {
                            // A start hour of 0 counts as no time of day. It gives "05.03.25"
                            // alone, otherwise for example "05.03.25 09:00-17:00 Uhr", with the
                            // end time taken from DatumBis.
                            return DatumVon.Value.Hour <= 0
                                ? $"{DatumVon.Value:dd.MM.yy}"
                                : $"{DatumVon.Value:dd.MM.yy HH:mm}-{DatumBis.Value:HH:mm} Uhr";
                        }
                        else
                        {
                            // The start hour alone decides whether both ends show times. For
                            // example, "05.03.25 - 07.03.25".
                            return DatumVon.Value.Hour <= 0
                                ? $"{DatumVon.Value:dd.MM.yy} - {DatumBis.Value:dd.MM.yy}"
                                : $"{DatumVon.Value:dd.MM.yy HH:mm} Uhr - {DatumBis.Value:dd.MM.yy HH:mm} Uhr";
                        }
                    }
                    else if (DatumVon.HasValue)
                    {
                        // Without an end date only the start is shown, again with a time unless
                        // the start hour is 0.
                        return DatumVon.Value.Hour <= 0
                                ? $"{DatumVon.Value:dd.MM.yy}"
                                : $"{DatumVon.Value:dd.MM.yy HH:mm} Uhr";
                    }
                    else return "";
                }
                else
                {
                    if (!DatumVon.HasValue)
                    {
                        return "N. N."; // noch nicht festgelegt
                    }
                    else
                    {
                        // Unreleased dates show the month name and a two-digit year. The month
                        // name follows the current culture.
                        return $"{DatumVon:MMMM yy}";
                    }
                }   
            }
        }
        public DateTime? DatumBeginn { get; set; }
        public DateTime? DatumBis { get; set; }
        public bool DatumFreigabe { get; set; }
        public DateTime? DatumVon { get; set; }
        public int FreiePlaetze
        {
            get
            {
                // Capacity minus registrations, minus internal wait-list entries, minus external
                // wait-list entries that still fit the external quota. Example: max 20, 12
                // registered, wait list 5 of which 2 external, external max 4 with 3 registered:
                // 20-12-3-min(1,2) = 4.
                var restBechipperbar = (MaxTeilnehmer ?? 0) - AnzahlAngemeldet - (AnzahlWarteliste - AnzahlWartelisteExtern) - Math.Min((MaxTeilnehmerExtern - AnzahlAngemeldetExtern), AnzahlWartelisteExtern);

                // A negative remainder is clamped to 0, so overbooking never reports negative
                // places.
                return restBechipperbar < 0 ? 0 : restBechipperbar;
            }
        }
        public decimal RestKapazitaet
        {
            // Gives the free places as a whole-number percentage of capacity. For example, 4 of 20
            // gives 20. A null or zero MaxTeilnehmer divides by 1 instead of failing.
            get => Math.Round(FreiePlaetze / (decimal)(MaxTeilnehmer == 0 ? 1 : MaxTeilnehmer ?? 1) * 100, 0);
        }

        /// <summary>
        /// A capacity below 1 counts as unlimited. A null MaxTeilnehmer makes the lifted comparison
        /// false, so the answer then rests on FreiePlaetze alone.
        /// </summary>
        public bool HasFreiePlaetze =>  (MaxTeilnehmer < 1 || FreiePlaetze > 0);
        public string KursKey { get; set; }
        public int? MaxTeilnehmer { get; set; }
        public int? MaxFristMonateAnmeldungSeminar { get; set; }
        public int MaxTeilnehmerExtern { get; set; }
        public int? SeminarTypId { get; set; }
        public string? Modul { get; set; }
        public bool NurUnterlagen { get; set; }
        public bool OrtFreigabe { get; set; }
        public int SeminarId { get; set; }
        public int SeminarEinheitId { get; set; }
        public int Studid { get; set; }
        public bool Teilgenommen { get; set; }
        /// <summary>
        /// Combines student id and course key with a hyphen. For example, Studid 4711 and KursKey
        /// "ABC" give "4711-ABC".
        /// </summary>
        public string Teilnehmer => $"{Studid}-{KursKey}";
        public bool TerminFreigabe { get; set; }
        /// <summary>
        /// Attendance takes precedence over cancellation. Anything else is reported as not
        /// attended.
        /// </summary>
        public string Ereignis => Teilgenommen ? "teilgenommen" : (Abgesagt ? "abgesagt" : "nicht teilgenommen");
        /// <summary>
        /// Passes Bewertung through only for the exact, case-sensitive Typ values "Klausur" and
        /// "Einsendearbeit". Any other Typ gives null.
        /// </summary>
        public float? Ergebnis => (Typ == "Klausur" || Typ == "Einsendearbeit") ? Bewertung : null;
        public string Nachname { get; set; }
        public string VollerName => Vorname + " " + Nachname;
        public string Ort { get; set; }
        /// <summary>
        /// A missing SeminarOrt shows "N.N.". Otherwise the full address of the location is used.
        /// </summary>
        public string OrtsAngabe => SeminarOrt is null ? "N.N." : SeminarOrt.VolleAnschrift;
        public int? OrtId { get; set; }
        /// <summary>
        /// A null SeminarTypId maps to Keine. Any other integer is cast as is, even if it is not a
        /// named member.
        /// </summary>
        public Models.Core.Enums.SeminarFormen SeminarForm => (Models.Core.Enums.SeminarFormen?)SeminarTypId ?? Models.Core.Enums.SeminarFormen.Keine;
        public SeminarOrtViewModel SeminarOrt { get; set; }
        public string? Studiengang { get; set; }
        public string Titel { get; set; }
        public string Typ { get; set; }
        /// <summary>
        /// Compares against midnight today, so an event starting today is not yet counted as begun.
        /// </summary>
        public bool VeranstaltungHatBegonnen => DatumVon.HasValue && DatumVon.Value < DateTime.Today;
        /// <summary>
        /// A missing start date counts as over. Without an end date, the start plus five days is
        /// compared with the current time.
        /// </summary>
        public bool VeranstaltungVorbei => !DatumVon.HasValue || ((DatumBis ?? DatumVon.Value.AddDays(5)) < DateTime.Now);
        public string Vorname { get; set; }
    }
}
