/*
 * Describes one selectable appointment with its start and end times, place, ranking and time text.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen
{
    public class TerminViewModel
    {
        public int Id { get; set; }
        public DateTime? Termin { get; set; }
        public DateTime? TerminBis { get; set; }
        public DateTime? TerminBeginn { get; set; }
        public DateTime? TerminEnde { get; set; }
        public string? Ort { get; set; }
        public int? Ranking {  get; set; }
        public string? Zeit {  get; set; }
        /// <summary>
        /// Termin is formatted with the current culture, e.g. Ort "Raum 2" gives "Raum 2, &lt;date
        /// time&gt; Uhr". An empty Ort gives a leading space instead, and a null Termin leaves the
        /// date part empty.
        /// </summary>
        public string? OrtUhrzeit
        {
            get
            {
                if (!string.IsNullOrEmpty(Ort))
                {
                    return $"{Ort}, {Termin.ToString()} Uhr";
                }
                else
                {
                    return $" {Termin.ToString()} Uhr";
                }
            }
        }
    }
}
