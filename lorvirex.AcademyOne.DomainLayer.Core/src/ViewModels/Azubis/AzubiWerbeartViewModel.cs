/*
 * Pairs a Werbeart id with an optional name and an optional Rank.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiWerbeartViewModel

    {

        public int WerbeartId { get; set; }

        public string? Name { get; set; }

        public int? Rank { get; set; }

    }

}
