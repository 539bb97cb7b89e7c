/*
 * Pairs a postal code with an optional area id and detail text.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{
    public class AzubiRegistrierungPLZGebietViewModel

    {


            public string PLZ { get; set; }

            public int? PLZGebietID { get; set; }

            public string PLZGebietDet1 { get; set; }

    }

}
