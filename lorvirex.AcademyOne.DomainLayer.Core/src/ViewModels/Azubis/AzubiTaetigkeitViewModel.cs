/*
 * Pairs an activity id with its label, which starts as an empty string.
 */
using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiTaetigkeitViewModel

    {

        public int TaetigkeitId { get; set; }

        public string Bezeichnung { get; set; } = "";

    }

}
