/*
 * Describes one teaching unit of a module for a participant, with file details, shipping dates and
 * optional PDF content. Several read-only properties derive display values from the stored fields.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class StudiumLhModulViewModel
    {
        public int? AdressId { get; set; }
        public int AusgabeTageVorher { get; set; }
        public int Dateigroeße { get; set; }
        public string? Dateiname { get; set; }
        /// <summary>
        /// Converts bytes to whole megabytes, truncated by the int cast. For example, 3,670,016
        /// bytes is 3.5 MB and yields 3, which DateigroeßeInMB formats with one decimal place.
        /// </summary>
        public int DateiMB => (int)(Dateigroeße / 1024f / 1024f);
        public string DateigroeßeInMB => (DateiMB.ToString("n1") + " MB");
        public bool DateiVorhanden { get; set; }
        public bool Downloaded { get; set; }
        public string? Druckvorstufe { get; set; }
        /// <summary>
        /// Falls back to Druckvorstufe plus ".pdf" only when Dateiname is null. An empty Dateiname
        /// is returned as is.
        /// </summary>
        public string FileName => Dateiname is null ? Druckvorstufe + ".pdf" : Dateiname;
        public string? LehrformId { get; set; }
        public bool LoadPdfBytes { get; set; }
        public Guid? ModulId { get; set; }
        public Guid ModulLehreinheitTemplateID { get; set; }
        public string? Name { get; set; }
        public bool Online { get; set; }
        public byte[]? PdfBytes { get; set; }
        /// <summary>
        /// Moves the shipping date back by AusgabeTageVorher days. Shipping on the 20th with 3 days
        /// gives the 17th.
        /// </summary>
        public DateTime VerfuegBarAb => VersandDatum.AddDays(-AusgabeTageVorher);
        public DateTime VersandDatum { get; set; }
        public DateTime? VerschicktDatum { get; set; }
        public string? VirtualFilePath { get; set; }
    }
}
