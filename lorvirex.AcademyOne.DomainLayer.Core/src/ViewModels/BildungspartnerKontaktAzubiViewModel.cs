/*
 * Links a STUDID/KURSKEY pair to a Bildungspartner and one or more contact ids, with a display
 * label.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class BildungspartnerKontaktAzubiViewModel
    {
        public int BildungspartnerId { get; set; }
        public int? BildungspartnerKontaktId { get; set; }
        public List<int?>? BildungspartnerKontaktIds { get; set; }
        public int STUDID { get; set; }
        public string? KURSKEY { get; set; }

        public string? VollerName { get; set; }
        /// <summary>
        /// Appends the id and the course key, so VollerName "X", STUDID 5 and KURSKEY "K" give "X
        /// (5-K)".
        /// </summary>
        public string? VollerNameMitKennung
        {
            get
            {
                return $"{VollerName} ({STUDID}-{KURSKEY})";
            }
        }
    }
}
