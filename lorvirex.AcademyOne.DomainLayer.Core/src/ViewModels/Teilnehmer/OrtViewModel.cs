/*
 * Describes a location with an internal and an external name and a site.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class OrtViewModel
    {
        public int? OrtId { get; set; }

        public string? Name { get; set; }

        public string? NameExtern { get; set; }

        public string Bezeichnung
        {
            get
            {
                // Falls back to NameExtern only when Name is null or empty; if both are missing,
                // the result may be null.
                return string.IsNullOrEmpty(Name) ? NameExtern : Name;
            }
        }

        public string? Standort { get; set; }
    }
}
