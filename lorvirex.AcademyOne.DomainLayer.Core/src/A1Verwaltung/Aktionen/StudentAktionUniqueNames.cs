namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen
{
    /// <summary>
    /// Unique names of actions for the ...ByUniqueName senders of TeilnehmerNotification and
    /// BildungspartnerNotification, in lower case because they compare them with the lowered stored
    /// name.
    /// </summary>
    public static class StudentAktionUniqueNames
    {
        public const string PraxisberichtZurueckRevision = "praxisberichtzurueckrevision";
        public const string AusbildungsnachweisZurueckRevision = "ausbildungsnachweiszurueckrevision";
    }
}
