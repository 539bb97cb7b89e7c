/*
 * Entity for a ChangeLog entry; Version and Beschreibung are validated as required, and the given
 * German messages appear when either is missing.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class ChangeLog
    {
        public int Id { get; set; }
        [Required(ErrorMessage = "Bitte geben Sie die Versionsnummer an.")]
        public string Version { get; set; }
        public string? Typ { get; set; }
        [Required(ErrorMessage = "Bitte geben Sie die Beschreibung an.")]
        public string Beschreibung { get; set; }
        /// <summary>
        /// Set from the local clock when the object is constructed, not when it is saved.
        /// </summary>
        public DateTime Datum { get; set; } = DateTime.Now;
        public bool Released { get; set; } = false;
    }
}
