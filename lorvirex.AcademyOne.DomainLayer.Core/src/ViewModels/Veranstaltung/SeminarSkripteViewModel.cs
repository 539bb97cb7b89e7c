/*
 * Describes a seminar script and works out from the start date when it may be handed out and how
 * large its file is.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung
{
    public class SeminarSkripteViewModel
    {
        public DateTime AusgabeDatum
        {
            get
            {
                // The MinValue guard skips an unset Von, where subtracting days would throw. With
                // TageVorher 3 the script is due three days before Von, and without TageVorher it
                // is due two days before.
                if (AusgabeVorher && Von > DateTime.MinValue)
                {
                    return Von.AddDays((int)(TageVorher.HasValue ? -1 * TageVorher : -2));
                }

                return Von;
            }
        }

        /// <summary>
        /// Compares whole days against today, so the script counts as released from the start of
        /// its due date.
        /// </summary>
        public bool AusgabeDatumErreicht => DateTime.Today >= AusgabeDatum.Date;

        public bool AusgabeVorher { get; set; }

        public int? Bereitstellung { get; set; }

        /// <summary>
        /// Vorgabe ob das Skript von Dozenten zum Download bereitgestellt wird
        /// </summary>
        public bool BereitstellungDurchDozent => Convert.ToInt32(Bereitstellung) == 2;

        public string DateigroeßeInMB
        {
            get
            {
                if(FileData == null)
                {
                    return "";
                }

                // Divides the byte count by 1024 twice and formats it with two decimals in the
                // current culture, so 1,572,864 bytes give 1.50 MB. Missing file data gives an
                // empty string.
                return (FileData.Length / 1024f / 1024f).ToString("n2") + " MB";
            }
        }

        public byte[] FileData { get; set; }

        public bool? FileExists { get; set; }

        public string FileName { get; set; }

        public string Skript { get; set; }

        public int SkriptId { get; set; }

        public int? TageVorher { get; set; }

        public string Titel { get; set; }

        public DateTime Von { get; set; }
    }
}
