/*
 * Fee types are numbered explicitly with gaps at 2, 16 and 18 to 21, so those integers map to no
 * member.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum Gebuehrarten
    {
        Studiengebuehr = 1, 
        Pruefungsgebuehr = 3, 
        RLGebuehr = 4,
        RL = 5,
        RLUeberweisung = 6,
        OnlineZugang = 7,
        Mahnkosten = 8,
        Verwaltungskosten = 9,
        Anwaltskosten = 10,
        zusaetzlichesMaterial = 11,
        HotelVerpflegung = 12,
        Uneinbringbar = 13,
        Betreuungszeitraum = 14,
        Nachpruefungsgebuehr = 15,
        Unterricht = 17,
        Bearbeitungsgebuehr = 22,
        Trainingsgebuehr = 23,
        Gutschrift = 24,
        /// <summary>
        /// Förderungen and Veranstaltungsgebühr use umlauts in their identifiers, unlike the
        /// transliterated names around them.
        /// </summary>
        Förderungen = 25,
        Veranstaltungsgebühr = 26,
        PruefungsgebuehrIHK = 27,
        Verfahrenskosten = 28,
        Seminar = 29,
        DigitalesSeminar = 30
    }

}
