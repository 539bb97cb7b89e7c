/*
 * A plain class with the same two ints as KursrichtlinieLZ_Replace and no mapping attributes.
 */
#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class KursrichtlinieLzReplace
    {
        public int Krlzid { get; set; }
        public int KrlzidReplaceWith { get; set; }
    }
}
