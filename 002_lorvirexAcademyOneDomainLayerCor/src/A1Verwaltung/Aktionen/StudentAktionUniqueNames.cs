namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen
{
    /// <summary>
    /// Unique names of student actions for TeilnehmerNotification.SendStudentAktionByUniqueName,
    /// in lower case because that method compares them with the lowered stored name.
    /// </summary>
    public static class StudentAktionUniqueNames
    {
        public const string PraxisberichtZurueckRevision = "praxisberichtzurueckrevision";
    }
}
