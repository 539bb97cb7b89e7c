/*
 * Carries a password change request whose data annotations enforce the new password's rules and
 * its confirmation.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldecenter
{
    public class ChangePassword
    {
        public string STUDID { get; set; }

        /// <summary>
        /// Length must be 8 to 100, and \W needs one character that is not a letter, digit or
        /// underscore, so "passwort123" fails while "passwort-123" passes.
        /// </summary>
        [Required(ErrorMessage = "Bitte geben Sie Ihr neues Password an.")]
        [StringLength(100, ErrorMessage = "Das Passwort muss mindestens 8 Zeichen lang sein.", MinimumLength = 8)]
        [RegularExpression(@"^(?=.*\W).*$", ErrorMessage = "Das Password muss mindestens ein Sonderzeichen beinhalten")]
        public string Password { get; set; }
        /// <summary>
        /// Validation fails unless ConfirmPassword equals Password.
        /// </summary>
        [Compare("Password", ErrorMessage = "Die Passwörter stimmen nicht überein.")]
        public string ConfirmPassword { get; set; }
    }
}
