/*
 * Entity holding a Name/Wert string pair that belongs to one Aktion through AktionId.
 */
namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class AktionBaustein
    {
        public int AktionBausteinId { get; set; }
        public int AktionId { get; set; }
        public string Name { get; set; }
        public string Wert { get; set; }

        public virtual Aktion Aktion { get; set; }
    }
}
