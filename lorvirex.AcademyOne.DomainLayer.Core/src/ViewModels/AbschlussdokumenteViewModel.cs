/*
 * Carries the data of one document row and derives a download file name from its name and id.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class AbschlussdokumenteViewModel
    {
        public int Herkunft { get; set; }
        public int Typ { get; set; }

        public int? StudiumLzId { get; set; }
        public int? ModulAbschlussDokumentId { get; set; }
        public Guid? ModulId { get; set; }

        public DateTime? Druckdatum { get; set; }
        public DateTime? ErstellDatum { get; set; }

        /// <summary>
        /// A null Name falls back to "D" and a null id to 0, so Name "Z" with no id gives "Z-0".
        /// </summary>
        public string DateiName
        {
            get
            {
                return $"{Name ?? "D"}-{StudentKursAbschlussDokumenteId.GetValueOrDefault()}";
            }
        }
        public string? Name { get; set; }
        public int? StudentKursAbschlussDokumenteId { get; set; }

    }
}
