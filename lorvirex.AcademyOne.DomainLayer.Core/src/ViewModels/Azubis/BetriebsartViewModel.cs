/*
 * Pairs a Betriebsart id with an optional label and image URL for selection lists.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class BetriebsartViewModel

    {

        public int BetriebsartId { get; set; }

        public string? Bezeichnung { get; set; }

        public string? ImageUrl { get; set; }



    }

}
