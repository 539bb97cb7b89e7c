/*
 * One Lz detail of a module: its two ids, a release flag, a suggested month, a Lernblitz flag with
 * key, and optional seminar template and workshop ids with a bookable flag.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ModulLzDetailViewModel
    {
        public bool Freigegeben { get; set; }
        public bool Lernblitz { get; set; }
        public string LernblitzKey { get; set; }
        public int ModulLzDetailId { get; set; }
        public int ModulLzId { get; set; }
        public int VorschlagMonat { get; set; }
        public int? SeminarVorlageId { get; set; }
        public int? SeminarWorkshopId { get; set; }
        public bool SeminarBuchbar { get; set; }
    }
}
