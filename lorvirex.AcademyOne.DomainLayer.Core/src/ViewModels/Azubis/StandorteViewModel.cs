/*
 * Pairs a location id with an optional name and image URL. StandortID uses the same property name
 * as on the trainee models.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class StandorteViewModel

    {

        public int StandortID { get; set; }



        public string? Standort { get; set; }

        public string? ImageUrl { get; set; }

    }

}
