/*
 * Returns the ids produced by a participant registration: partner, student, course key and file,
 * each of which may be absent.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TeilnehmerAnmeldungResultViewModel
    {
        public int? BildungspartnerId { get; set; }
        public int? STUDID { get; set; }
        public string? KURSKEY { get; set; }
        public int? AktenId { get; set; }
    }
}
