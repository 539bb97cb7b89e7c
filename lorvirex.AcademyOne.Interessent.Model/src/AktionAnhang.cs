/*
 * Entity for one attachment of an Aktion: a name, an active flag and the raw bytes, linked through
 * AktionId.
 */
namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class AktionAnhang
    {
        public int AktionAnhangId { get; set; }
        public int AktionId { get; set; }        
        public bool Aktiv { get; set; }
        public string Name { get; set; }
        public byte[] Anhang { get; set; }

        public virtual Aktion Aktion { get; set; }
    }
}
