namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen
{
    public class ZahlungsInformationenViewModel
    {
        public string Empfaenger { get; set; }

        /// <summary>
        /// Nämlich die erh. Faelligkeiten.
        /// </summary>
        public bool UseFaelligkeiten { get; set; }

        /// <summary>
        /// ob PayPal auf der ersten Rechnung benutzt werden skann.
        /// kann auch auf Kursbasis deaktiviert werden
        /// </summary>
        public bool UsePayPal { get; set; }

        /// <summary>
        /// IBAN and BIC are nullable, so display code must allow missing bank data.
        /// </summary>
        public string? IBAN { get; set; }
        public string? BIC { get; set; }
    }
}
