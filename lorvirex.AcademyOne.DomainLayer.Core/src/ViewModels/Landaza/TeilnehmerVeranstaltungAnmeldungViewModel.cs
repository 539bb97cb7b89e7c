/*
 * Binds the fields of a participant's registration for an event and declares their validation
 * through data annotations, so a model check reports each German message on the field that failed.
 * The bank fields depend on the chosen payment form. The selected module and unit IDs travel with
 * STUDGANGKEY, STUDID and KURSKEY.
 */
using System.ComponentModel.DataAnnotations;
using lorvirex.AcademyOne.DomainLayer.Core.DataAttributes;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class TeilnehmerVeranstaltungAnmeldungViewModel
    {
        /// <summary>
        /// Required on a nullable int fails only when no value is set, so the form must post some
        /// Anrede choice.
        /// </summary>
        [Required(ErrorMessage = "Bitte Anrede auswählen")]
        public int? AnredeId { get; set; }

        /// <summary>
        /// Required on a string also rejects empty or whitespace-only input, because
        /// AllowEmptyStrings is not set on it.
        /// </summary>
        [Required(ErrorMessage = "Bitte Vornamen eingeben")]
        public string Vorname { get; set; }

        [Required(ErrorMessage = "Bitte Nachnamen eingeben")]
        public string Nachname { get; set; }

        [Required(ErrorMessage = "Bitte Geburtstag eingeben")]
        public DateTime? GeburtsDatum { get; set; }

        [Required(ErrorMessage = "Bitte Straße eingeben")]
        public string Strasse { get; set; }

        [Required(ErrorMessage = "Bitte PLZ eingeben")]
        public string Plz { get; set; }

        [Required(ErrorMessage = "Bitte Ort eingeben")]
        public string Ort { get; set; }

        /// <summary>
        /// EmailAddress lets null pass and only checks the format of a given value, so Required is
        /// what rejects a missing address.
        /// </summary>
        [Required(ErrorMessage = "Bitte E-Mail-Adresse eingeben")]
        [EmailAddress(ErrorMessage = "Bitte eine gültige E-Mail-Adresse eingeben")]
        public string Email { get; set; }

        [Required(ErrorMessage = "Bitte Telefonnummer angeben")]
        public string Telefon { get; set; }

        [Required(ErrorMessage = "Bitte Zahlungsart auswählen")]
        public int? ZahlformId { get; set; }

        /// <summary>
        /// This field and IBAN below are not required unconditionally; they are checked through
        /// RequiredIf with ZahlformId and the value 1.
        /// </summary>
        [RequiredIf("ZahlformId", 1, ErrorMessage = "Bitte den Kontoinhaber eingeben")]
        public string Kontoinhaber { get; set; }

        [RequiredIf("ZahlformId", 1, ErrorMessage = "Bitte die IBAN eingeben")]
        public string IBAN { get; set; }

        /// <summary>
        /// Only the module ID is validated here; SelectedModul and the key fields after it carry no
        /// annotations.
        /// </summary>
        [Required(ErrorMessage = "Bitte eine Veranstaltung auswählen")]
        public Guid? SelectedModulId { get; set; }
        public TemplateStudiengangModulViewModel SelectedModul { get; set; }
        public string STUDGANGKEY { get; set; }
        public int? STUDID { get; set; }
        public string KURSKEY { get; set; }

        /// <summary>
        /// Starts as an empty list so units can be added right away, and its entries are nullable
        /// ints.
        /// </summary>
        public List<int?> SelectedSeminarEinheitIds { get; set; } = new();
    }
}
