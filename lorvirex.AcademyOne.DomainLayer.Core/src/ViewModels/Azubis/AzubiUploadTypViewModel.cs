/*
 * Pairs an upload type id with its optional label for selection lists.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiUploadTypViewModel

    {

        public int UploadTypId { get; set; }

        public string? Bezeichnung { get; set; }

    }

}
