/*
 * Classifies a signature box by its name into one of two sides and records whether signing is
 * complete.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class BildungspartnerOffenerVertragUnterschriftViewModel
    {
        public string? SignatureBox { get; set; }
        public bool IsBildungspartner
        {
            get
            {
                if (SignatureBox == null) { return false; }
                // Lower-cases with the current culture and then needs an exact match, so
                // "Betrieb_Sign" matches but " betrieb_sign" does not.
                return SignatureBox.ToLower() == "betrieb_sign";
            }
        }

        public bool IsAuszubildener
        {
            get
            {
                if (SignatureBox == null) { return false; }
                return SignatureBox.ToLower() == "azubi_sign";
            }
        }
        public bool IsSignComplete { get; set; }

    }
}
