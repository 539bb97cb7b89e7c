/*
 * Extends a seminar unit with one participant's booking state and capacity counts. From these it
 * derives free places, the remaining capacity as a percentage and a colour for that percentage.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerSeminarEinheitViewModel : SeminarEinheitViewModel
    {       
        public bool Abgesagt { get; set; }
        public int AnmeldeFristInTagen { get; set; }
        public DateTime AblaufDatum { get; set; }
        public bool Angemeldet { get; set; }
        public bool AufWarteListe { get; set; }
        public bool AufWarteListeSeminar { get; set; }
        public int AnzahlWarteliste { get; set; }
        public int AnzahlWartelisteExtern { get; set; }
        public int AnzahlAngemeldet { get; set; }
        public int AnzahlAngemeldetExtern { get; set; }
        public bool AZVW { get; set; }
        public bool IgnoreVeranstaltungsabsage { get; set; }
        public bool IsModulFromSeminarBestanden { get; set; }
        public int? MaxTeilnehmer { get; set; }
        public int MaxTeilnehmerExtern { get; set; }
        public int MonateVorBeginnBuchbar { get; set; }
        public bool NurUnterlagen { get; set; }
        public bool Teilgenommen { get; set; }
        public string SeminarTyp { get; set; }
        /// <summary>
        /// Maximum minus registered, minus the internal waitlist, minus the smaller of free
        /// external places and external waitlist, floored at 0. For example, max 20, 12 registered,
        /// waitlist 5 of which 2 external, external max 4 with 3 registered gives 20-12-3-1 = 4.
        /// </summary>
        public int FreiePlaetze => Math.Max((MaxTeilnehmer ?? 0) - AnzahlAngemeldet - (AnzahlWarteliste - AnzahlWartelisteExtern) - (Math.Min(MaxTeilnehmerExtern - AnzahlAngemeldetExtern, AnzahlWartelisteExtern)), 0);

        public string RestKapazitaetColor
        {
            get
            {
                // 25 percent or less, including 0, falls to orange; exactly 50 is already the
                // light green.
                return RestKapazitaet switch
                {
                    < 50 and > 25 => "#F39C12",
                    < 75 and >= 50  => "#8dcb2a",
                    >= 75 => "#27AE60",
                    _ => "#ff7a00"
                };
            }
        }

        /// <summary>
        /// A null or zero maximum divides by 1 instead; with max 20 and 4 free places the result is
        /// 20.
        /// </summary>
        public decimal RestKapazitaet => Math.Round(FreiePlaetze / (decimal)(MaxTeilnehmer == 0 || MaxTeilnehmer == null ? 1 : MaxTeilnehmer) * 100, 0);

        /// <summary>
        /// A maximum of 0 means always bookable; a null maximum fails the first test and yields 0
        /// free places, so it is false.
        /// </summary>
        public bool HasFreiePlaetze => MaxTeilnehmer < 1 || FreiePlaetze > 0;
        public bool VeranstaltungInBetreuungszeitraum { get; set; }
    }
}
