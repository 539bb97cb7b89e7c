/*
 * Validates the school step: qualification, its date, school name and work experience.
 */
using System;

using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{

    public class AzubiRegistrierungSchuldatenViewModel

    {

        [Required(ErrorMessage = "Bitte gib Deinen Schulabschluss an")]

        public int? Schulabschluss { get; set; }



        [Required(ErrorMessage = "Bitte gib das Datum Deines Schulabschlusses an")]

        public DateTime? DatumAbschluss { get; set; }



        /// <summary>
        /// Schulname and Berufserfahrung start as empty strings, and Required with
        /// AllowEmptyStrings false rejects those, so an untouched form fails. Berufserfahrung is
        /// also capped at 500 characters.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Bitte gib den Namen Deiner Schule/ des Abschlusses an")]

        public string Schulname { get; set; } = "";



        [Required(AllowEmptyStrings = false, ErrorMessage = "Bitte gib Deine Berufserfahrung an")]

        [MaxLength(500, ErrorMessage = "Bitte gib max. 500 Zeichen an")]

        public string? Berufserfahrung { get; set; } = "";

    }

}
