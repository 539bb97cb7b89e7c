/*
 * Collects a participant's contract data for one course and formats parts of it for output. The
 * data covers personal and contact details, course dates, payment terms, and bank and cost-bearer
 * details. Dates are rendered as dd.MM.yyyy, or as empty text when unset. The invoice status is
 * reduced to a short German word derived from two flags and the instalment count.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Vertragsdaten
{
    public class TeilnehmerVertragsdatenViewModel
    {
        public int STUDID { get; set; }
        public string KURSKEY { get; set; }
        public string Nachname { get; set; }
        public string Vorname { get; set; }
        public string Anschrift { get; set; }
        public string Email { get; set; }
        public string Telefon { get; set; }
        public string MobilTel { get; set; }
        public DateTime? Geburtstag { get; set; }
        public DateTime? AnmeldungDatum { get; set; }
        public string Kursname { get; set; }
        public string Kursnummer { get; set; }
        public DateTime? Kursbeginn { get; set; }
        public DateTime? Kursende { get; set; }
        public string Zahlungsweise { get; set; }
        public float? Kurswert { get; set; }
        public string MonatlicheRate { get; set; }
        public int? AnzahlRaten { get; set; }
        public string KtoInhaber { get; set; }
        public string KtoNummer { get; set; }
        public string BLZ { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string KostentrFirma { get; set; }
        public string KostentrVertrag { get; set; }
        public string KostentrPartner { get; set; }
        public string KostentrAnschrift { get; set; }
        public List<string> AndereBesuchteKurse { get; set; } = new List<string>();
        public bool RechnungVorhandenAlle { get; set; }
        public bool RechnungVorhandenKeine { get; set; }

        public string NachnameVorname => Nachname + ", " + Vorname;
        public string NachnameVornameNr => $"{Kursnummer}. {Nachname}, {Vorname}";
        /// <summary>
        /// A status only appears when AnzahlRaten is above zero; a null count compares false and
        /// gives empty text, as does zero. The flags are checked in order, so if both were true the
        /// result is Ja. When neither flag is set, it returns Teilweise.
        /// </summary>
        public string Rechnung => this?.RechnungVorhandenAlle == true && AnzahlRaten > 0 ? "Ja" : this?.RechnungVorhandenKeine == true && AnzahlRaten > 0 ? "Nein" : AnzahlRaten > 0 ? "Teilweise" : string.Empty;
        /// <summary>
        /// Appends each course followed by a comma and a space, so the result keeps a trailing
        /// separator, e.g. "A, B, ". An empty list gives empty text.
        /// </summary>
        public string AndereBesuchteKurseString { get
            {
                var kurse = "";
                foreach (var kurs in AndereBesuchteKurse)
                {
                    kurse = kurse + kurs + ", ";
                }
                return kurse;
            } 
        }
        public string GeburtstagString => Geburtstag?.ToString("dd.MM.yyyy") ?? string.Empty;
        public string AnmeldungDatumString => AnmeldungDatum?.ToString("dd.MM.yyyy") ?? string.Empty;
        public string KursbeginnString => Kursbeginn?.ToString("dd.MM.yyyy") ?? string.Empty;
        public string KursendeString => Kursende?.ToString("dd.MM.yyyy") ?? string.Empty;
    }
}
