/*
 * Groups a list of webtest view models, which starts empty rather than null, with a Lernblitz
 * string.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.AutodialerArchiv.Studiengangkonfiguration.Webtest
{
    public class AdWebtest
    {
        public List<AdWebtestViewModel> webtestList { get; set; } = new List<AdWebtestViewModel>();
        public string Lernblitz { get; set; }
    }
}
