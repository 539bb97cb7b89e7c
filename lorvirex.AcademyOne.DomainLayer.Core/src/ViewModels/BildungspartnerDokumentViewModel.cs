/*
 * Carries one pool document's bytes and metadata and derives a file-system-safe name from its
 * Name.
 */
using System.IO;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class BildungspartnerDokumentViewModel
    {
        public int DokumentPoolId { get; set; }

        public byte[]? FileData { get; set; }
        public string? Name { get; set; }
        public string? Beschreibung { get; set; }
        public string? Typ { get; set; }
        public int Ranking { get; set; }

        public string FilenameFromName
        {
            get
            {
                if (Name == null)
                {
                    return "";
                }

                // Folds over every character that Path.GetInvalidFileNameChars reports for the
                // current platform and replaces it with an underscore, so "a/b" becomes "a_b".
                return Path.GetInvalidFileNameChars().Aggregate(Name, (current, c) => current.Replace(c, '_'));
            }
        }
    }
}
