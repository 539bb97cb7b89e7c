/*
 * Holds one trainee upload with its type, title, file name and size, and an approval flag.
 */
using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;






namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiUploadDetailViewModel

    {

        public int? UploadId { get; set; }



        public int? AzubiId { get; set; }



        [Required(ErrorMessage = "Bitte geben Sie den Typ des Uploads an.")]

        public int? UploadTypId { get; set; }



        [Required(ErrorMessage = "Bitte geben Sie den Titel des Uploads an.")]

        public string Titel { get; set; }



        public string? FileName { get; set; }

        public int? FileSize { get; set; }



        /// <summary>
        /// Freigabe is bool?, so null stays distinct from false. Only UploadTypId and Titel are
        /// required.
        /// </summary>
        public bool? Freigabe { get; set; }



    }

}
