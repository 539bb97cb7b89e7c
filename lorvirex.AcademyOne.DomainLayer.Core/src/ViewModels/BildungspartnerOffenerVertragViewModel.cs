/*
 * Describes one contract document of a student's course and derives a status text from StatusId
 * and two grouping labels. It also holds the list of its signature boxes.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class BildungspartnerOffenerVertragViewModel
    {
        public int StudentAktenId { get; set; }
        public int StudentVoraussetzungId { get; set; }
        public int StudentVoraussetzungenUploadId { get; set; }
        public int? BildungspartnerDokumentTypId { get; set; }

        public int STUDID { get; set; }
        public string? STUDGANGKEY { get; set; }
        public string? FileName { get; set; }
        public string? UniqueName { get; set; }
        public string? Name { get; set; }
        public string? Beschreibung { get; set; }


        public int? BereichId { get; set; }
        public int? FakultaetId { get; set; }
        public int? StatusId { get; set; }
        public string? Status
        {
            get
            {
                // A null StatusId maps to the ready-for-signature text, ids 1 to 4 map to fixed
                // texts, and any other id maps to an empty string.
                if (StatusId.HasValue)
                {
                    return StatusId.GetValueOrDefault() switch
                    {
                        1 => "Erfolgreich signiert",
                        2 => "In Bearbeitung",
                        3 => "Abgelehnt",
                        4 => "Angenommen",
                        _ => string.Empty,
                    };
                }
                else
                {
                    return "Steht zur Signatur bereit";
                }
            }
        }

        public string? Gruppe
        {
            get
            {
                // Name is trimmed and a null Name leaves empty parentheses, so 12, "BA" and " X "
                // give "12-BA (X)".
                return $"{STUDID}-{STUDGANGKEY} ({Name?.Trim()})";
            }
        }

        public string? GruppeMobil
        {
            get
            {
                // Leaves out STUDID, and null parts concatenate as empty, so "BA" and " X " give
                // "BA (X)".
                return STUDGANGKEY + " (" + Name?.Trim() + ")";
            }
        }
        /// <summary>
        /// Starts as an empty list, so callers can add or iterate without a null check.
        /// </summary>
        public List<BildungspartnerOffenerVertragUnterschriftViewModel> Unterschriften { get; set; } = new List<BildungspartnerOffenerVertragUnterschriftViewModel>();
    }
}
