
/*
 * Pairs an IdA1Interessent with an Sgid as a plain data carrier.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen
{
    public class A1InteressentViewModel
    {
        public int IdA1Interessent { get; set; }
        public int Sgid { get; set; }
    }
}
