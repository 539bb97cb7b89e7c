namespace lorvirex.AcademyOne.Models.Core.Enums
{

    /// <summary>
    /// Two-digit codes grouped by tens: 1x for insurance states, 20 and 30 for the start and end of
    /// study.
    /// </summary>
    public enum KrankenkasseMeldungStatus
    {
        /// <summary>
        /// Versicherungsstatus (10)
        /// </summary>
        Versicherungsstatus = 10,
        /// <summary>
        /// Beginn der Versicherung (11)
        /// </summary>
        BeginnDerVersicherung = 11,
        /// <summary>
        /// Verzug der Versicherung (12)
        /// </summary>
        VerzugDerVersicherung = 12,
        /// <summary>
        /// Begleichung Beitrag (13)
        /// </summary>
        BegleichungBeitrag = 13,
        /// <summary>
        /// Beginn Studium (20)
        /// </summary>
        BeginnStudium = 20,
        /// <summary>
        /// Abmeldung Studium (30)
        /// </summary>
        EndeStudium = 30,
    }

}
