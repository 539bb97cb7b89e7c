/*
 * Holds one activity entry of a trainee. Only TaetigkeitId is validated, while the entry and
 * trainee ids may stay null.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiTaetigkeitDetailViewModel

    {

        public int? TaetigkeitDetailId { get; set; }

        public int? AzubiId { get; set; }



        [Required(ErrorMessage = "Bitte gib die Art der Tätigkeit an.")]

        public int? TaetigkeitId { get; set; }

        public string? Anmerkung { get; set; }



    }

}
