/*
 * Carries the fields of an e-mail to send: sender, recipients, copies, subject and body, plus a
 * name and phone number.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class EmailItem
    {
        public string Sendername { get; set; }
        public string MailFrom { get; set; }
        public string MailTo { get; set; }
        public string CcSender { get; set; }
        public string BccSender { get; set; }

        /// <summary>
        /// Subject is the only member with a validation attribute, so model validation fails only
        /// on a missing subject.
        /// </summary>
        [Required(ErrorMessage = "Bitte gib den Betreff an.")]
        public string Subject { get; set; }
        public string MailBody { get; set; }

        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public string Telefon { get; set; }
    }
}
