/*
 * Describes a seminar place with its documents and builds one address line from whichever of name,
 * street, postal code and town are filled.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung
{
    public class SeminarOrtViewModel
    {
        public List<SeminarOrtDokumenteViewModel> Dokumente { get; set; }

        public int Ortid { get; set; }

        public string Name { get; set; }

        public string NameExtern { get; set; }

        public string Ort { get; set; }

        public string PLZ { get; set; }

        public int SeminarEinheitId { get; set; }

        public string Strasse { get; set; }

        public string VolleAnschrift
        {
            get
            {
                // NameExtern is used when it has text; otherwise Name is used, even if Name is
                // null.
                var anschrift = string.IsNullOrWhiteSpace(NameExtern) ? Name : NameExtern;
                // A place named "online" in any letter case returns just that name, with no
                // address parts.
                if(string.Equals(anschrift, "online", StringComparison.OrdinalIgnoreCase))
                {
                    return anschrift;
                }
                // Only three patterns add address parts: all three filled give "Name - Strasse,
                // PLZ Ort", no street gives "Name - PLZ Ort", and only a town gives "Name - Ort".
                // Any other mix, such as a street without a town, returns the name alone.
                if (!string.IsNullOrWhiteSpace(Strasse) && !string.IsNullOrWhiteSpace(PLZ) && !string.IsNullOrWhiteSpace(Ort))
                {
                    anschrift = $"{anschrift} - {Strasse}, {PLZ} {Ort}";
                }
                else if (string.IsNullOrWhiteSpace(Strasse) && !string.IsNullOrWhiteSpace(PLZ) && !string.IsNullOrWhiteSpace(Ort))
                {
                    anschrift = $"{anschrift} - {PLZ} {Ort}";
                }
                else if (string.IsNullOrWhiteSpace(Strasse) && string.IsNullOrWhiteSpace(PLZ) && !string.IsNullOrWhiteSpace(Ort))
                {
                    anschrift += " - " + Ort;
                }

                return anschrift;
            }
        }
    }
}
