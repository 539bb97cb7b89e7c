namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.AutodialerArchiv.Studiengangkonfiguration.Webtest
{
    /// <summary>
    /// One webtest configured for a study programme; an entry of AdWebtest.webtestList.
    /// </summary>
    public class AdWebtestViewModel
    {
    }
}
