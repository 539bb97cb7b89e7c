/*
 * Holds one upload in the registration step. Only UploadTypId is required, and a null value there
 * fails with the certificate message.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiRegistrierungUploadViewModel

    {

        public string? FileName { get; set; }


        [Required(ErrorMessage = "Bitte lade Dein Zeugnis hoch")]

        public int? UploadTypId { get; set; }



        public string? Title { get; set; }

    }

}
