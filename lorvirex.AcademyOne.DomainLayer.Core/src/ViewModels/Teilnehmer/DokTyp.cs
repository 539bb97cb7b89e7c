namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    /// <summary>
    /// Module document types as stored in DokumentenTyp; the values are the ids of the matching
    /// DokumentPoolTypen (ELearning for web-based training). Wissenscheck has no pool type and takes
    /// the next free id after them.
    /// </summary>
    public enum DokTyp
    {
        Arbeitsunterlage = 7,
        OnlineVorlesung = 10,
        WebBasedTraining = 11,
        Podcast = 17,
        WebCast = 19,
        Wissenscheck = 21
    }
}
