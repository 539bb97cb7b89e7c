/*
 * Describes one workshop slot and derives seat figures from MaxTn and Angemeldet. A MaxTn of zero
 * or less counts as no limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
    public class PruefungsWorkShopItem
    {
        public int WorkshopId { get; set; }
        public int SemeinheitId { get; set; }
        public DateTime? Von { get; set; }
        public DateTime? Bis { get; set; }
        public int Angemeldet { get; set; }
        public int MaxTn { get; set; }
        public List<Guid> ExcludedModulIds { get; set; }
        /// <summary>
        /// Clamped at zero, so overbooking shows 0. MaxTn 10 with Angemeldet 12 gives 0, and with
        /// Angemeldet 7 gives 3.
        /// </summary>
        public int FreiePlaetze => Math.Max(MaxTn - Angemeldet, 0);
        /// <summary>
        /// False whenever MaxTn is 0, however many are registered.
        /// </summary>
        public bool IstVoll => MaxTn > 0 && Angemeldet >= MaxTn;
        public string UhrzeitUndFreiePlätze
        {
            get
            {
                if (Von == null)
                {
                    // No text is built without a start time, even if seat numbers are set.
                    return string.Empty;
                }

                string platzInfo = MaxTn > 0 ? $"{FreiePlaetze} freie Plätze" : "Kein Platzlimit";
                // Example: Von at 09:30, MaxTn 20 and Angemeldet 5 give "09:30 Uhr - 15 freie
                // Plätze". MaxTn 0 gives "09:30 Uhr - Kein Platzlimit".
                return $"{Von.Value:HH:mm} Uhr - {platzInfo}";
            }
        }
    }
}
