/*
 * A plain class for a completion criterion with a text StandardWert, linked to
 * ModulAbschlusskriterium rows through one collection.
 */
using System.Collections.Generic;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class LstAbschlusskriterium
    {
        /// <summary>
        /// Creating the HashSet here means a new instance's collection is not null, and adding an
        /// equal entry twice keeps one copy.
        /// </summary>
        public LstAbschlusskriterium()
        {
            ModulAbschlusskriterium = new HashSet<ModulAbschlusskriterium>();
        }

        public int AbschlusskriteriumId { get; set; }
        public string Kriterium { get; set; }
        public string Beschreibung { get; set; }
        public string StandardWert { get; set; }

        public virtual ICollection<ModulAbschlusskriterium> ModulAbschlusskriterium { get; set; }
    }
}
