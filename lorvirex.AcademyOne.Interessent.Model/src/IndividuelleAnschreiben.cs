/*
 * Entity linking one Institut to a VorlageName and a DateiPfad string, keyed by DateiID.
 */
namespace lorvirex.AcademyOne.Interessent.Model
{    
    public partial class IndividuelleAnschreiben
    {
        public int DateiID { get; set; }       
        public int InstitutID { get; set; }
        public string VorlageName { get; set; }
        public string DateiPfad { get; set; }

        public virtual Institut Institut { get; set; }
    }
}
