/*
 * Pairs a contact method id with an optional label and image URL.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class KontaktartViewModel

    {

        public int KontaktartId { get; set; }

        public string? Bezeichnung { get; set; }

        public string? ImageUrl { get; set; }

    }

}
