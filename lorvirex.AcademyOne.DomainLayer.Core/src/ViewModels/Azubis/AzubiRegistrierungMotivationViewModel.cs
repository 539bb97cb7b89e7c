/*
 * Validates the motivation text of a registration.
 */
using System.ComponentModel.DataAnnotations;


namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiRegistrierungMotivationViewModel

    {



        /// <summary>
        /// MinLength counts characters and lets null pass, which Required then rejects; a text of
        /// 299 characters fails.
        /// </summary>
        [Required(ErrorMessage = "Bitte gib deine Motivation an.")]


        [MinLength(300, ErrorMessage = "Die Motivation muss min. 300 Zeichen lang sein.")]

        public string Motivation { get; set; }


    }

}
