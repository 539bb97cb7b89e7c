/*
 * Form model for one partner contact account. Required attributes on the login and name fields
 * drive DataAnnotations validation with German messages, and the remaining fields carry address,
 * report, Kontingent and document-lock settings.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class BildungspartnerKontaktViewModel
    {
        public int BildungspartnerId { get; set; }
        public int BildungspartnerKontaktId { get; set; }

        public bool Ausbilder { get; set; }

        /// <summary>
        /// Required by default rejects null, empty and whitespace-only strings, so such input fails
        /// validation.
        /// </summary>
        [Required(ErrorMessage = "Benutzername ist erforderlich")]
        public string? Benutzername { get; set; }

        [Required(ErrorMessage = "Passwort ist erforderlich")]
        public string? Passwort { get; set; }

        public string? Anrede { get; set; }

        [Required(ErrorMessage = "Vorname ist erforderlich")]
        public string? Vorname { get; set; }

        [Required(ErrorMessage = "Nachname ist erforderlich")]
        public string? Name { get; set; }

        public string? Firma { get; set; }
        public string? Strasse { get; set; }
        public string? PLZ { get; set; }
        public string? Ort { get; set; }
        public string? EMail { get; set; }

        public bool SendReport { get; set; }

        public string? ReportEMail { get; set; }
        public string? Telefon { get; set; }

        public bool IsKontigentUser { get; set; }
        public decimal? Kontingent { get; set; }

        public bool IsDokumenteGesperrt { get; set; }
        /// <summary>
        /// Null parts become empty while both spaces remain, so a record with only Name "B" gives "
        /// B".
        /// </summary>
        public string? VollerName
        {
            get
            {
                return $"{Anrede ?? ""} {Vorname ?? ""} {Name ??""}";
            }
        }
    }

}
