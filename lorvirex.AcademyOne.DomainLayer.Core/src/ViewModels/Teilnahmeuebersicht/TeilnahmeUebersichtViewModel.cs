/*
 * Lists the participants of one seminar unit together with the seminar's title, optional date and
 * the lecturer's name.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnahmeuebersicht
{
    public class TeilnahmeUebersichtViewModel
    {
        public int SeminarEinheitId { get; set; }
        public List<BaseTeilnehmer> TeilnehmerListe { get; set; }
        public string SeminarTitel { get; set; }
        public DateTime? SeminarDatum { get; set; }
        public string DozentName { get; set; }
    }
}
