/*
 * Holds one result of a distance search with contact data, application flags and desired start
 * date.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class AzubiUmkreissucheViewModel
    {
        public int AzubiId { get; set; }
        public string? Anrede { get; set; }
        public string? Vorname { get; set; }
        public string? Name { get; set; }
        public string? PLZ { get; set; }
        public string? Ort { get; set; }
        public float? Entfernung { get; set; }
        public string? EMail { get; set; }
        public string? Schulabschluss { get; set; }
        public bool TopBewerbung { get; set; }
        public bool GuteBewerbung { get; set; }
        public DateTime? WunschStartDatum { get; set; }

        /// <summary>
        /// Null parts become empty while both separating spaces remain, so Anrede null, Vorname "A"
        /// and Name "B" give " A B".
        /// </summary>
        public string?  VollerName
        {
            get
            {
                return $"{Anrede ?? ""} {Vorname ?? ""} {Name ?? ""}";
            }
        }
    }
}
