/*
 * Summarises a Korrektor's workload as open and overdue counts, a list of topic areas, and four
 * lists of Key/Anzahl pairs split by current or previous year and by active or archived status.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision
{
    public class KorrektorUebersichtViewModel
    {
        public int AnzahlOffene { get; set; }

        public int AnzahlFristabgelaufen { get; set; }

        public List<string>? ThemenGebiete { get; set; }

        public List<Revision.KorrektorUebersichtAuswertungViewModel>? Auswertung { get; set; }

        public List<Revision.KorrektorUebersichtAuswertungViewModel>? AuswertungVorherJahr { get; set; }

        public List<Revision.KorrektorUebersichtAuswertungViewModel>? AuswertungArchiviert { get; set; }

        public List<Revision.KorrektorUebersichtAuswertungViewModel>? AuswertungArchiviertVorherJahr { get; set; }
    }

    /// <summary>
    /// One grouped count: Anzahl is the number of entries for a given Key.
    /// </summary>
    public class KorrektorUebersichtAuswertungViewModel
    {
        public int Key { get; set; }
        public int Anzahl { get; set; }
    }
}
