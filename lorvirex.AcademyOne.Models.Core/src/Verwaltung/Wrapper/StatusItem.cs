/*
 * Pairs a status label with a count for display.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
    public class StatusItem
    {
        public string Status { get; set; }
        public string StatusID { get; set; }
        public int Anzahl { get; set; }

        /// <summary>
        /// Example: Status "Offen" with Anzahl 4 gives "Offen [4]".
        /// </summary>
        public string StatusAnzahl => $"{Status} [{Anzahl}]";
    }
}
