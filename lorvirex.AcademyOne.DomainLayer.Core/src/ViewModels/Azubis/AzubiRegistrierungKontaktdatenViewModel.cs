/*
 * Validates the contact step of a trainee registration. Each Required attribute fails on null, and
 * for strings also on empty or whitespace-only text.
 */
using System.ComponentModel.DataAnnotations;







namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiRegistrierungKontaktdatenViewModel

    {

        [Required(ErrorMessage = "Bitte gib Dein Land an.")]

        public int? LandId { get; set; }



        /// <summary>
        /// The pattern needs at least four digits and a total length of four to seven characters
        /// from the allowed class. "12345" and "AB1234" pass, "123" fails for too few digits, and
        /// "12345678" fails on length. An empty value passes this attribute and is caught by
        /// Required.
        /// </summary>
        [RegularExpression(@"^(?=(?:\D*\d){4,5})(?=(?:\d*\D){0,2})[a-zA-Z-\d]{4,7}$",

        ErrorMessage = "Bitte gib eine gültige Postleitzahl an")]

        [Required(ErrorMessage = "Bitte gib Deine PLZ an.")]

        public string? PLZ { get; set; }



        [Required(ErrorMessage = "Bitte gib Deinen Ort an.")]

        public string? Ort { get; set; }



        [Required(ErrorMessage = "Bitte gib Deine Straße an.")]

        public string? Strasse { get; set; }



        [Required(ErrorMessage = "Bitte gib Deine Hausnummer an.")]

        public string? Hausnummer { get; set; }



        /// <summary>
        /// Telefon has no attributes and is optional, while Mobilnummer must be present and pass
        /// Phone.
        /// </summary>
        public string? Telefon { get; set; }



        [Required(ErrorMessage = "Bitte gib Deine E-Mail-Adresse an.")]

        [DataType(DataType.EmailAddress)]

        [EmailAddress(ErrorMessage = "Bitte gib eine gültige E-Mail-Adresse an.")]

        public string? EMail { get; set; }



        [Required(ErrorMessage = "Bitte gib Deine Telefonnummer an.")]

        [Phone(ErrorMessage = "Bitte gib eine gültige Telefonnummer an.")]

        public string Mobilnummer { get; set; }



        [Required(ErrorMessage = "Bitte wähle Deine bevorzugte Kontaktmethode aus.")]

        public int? KontaktartId { get; set; }





    }

}
