/*
 * Values 1 to 20 run without gaps, then jump to 136, 158 and a high range starting at 100000.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum DokumentPoolTypen
    {
        Leitfaden = 1,
        Prüfungsordnung = 2,
        Prüfungsvorbereitung = 3,
        Sonstige = 4,
        Lernhilfe = 5,
        Handout = 6,
        Arbeitsunterlagen = 7,
        Organisationsunterlagen = 8,
        SeminarSkript = 9,
        OnlineVorlesung = 10,
        ELearning = 11,
        Ordnungen = 12,
        Anfahrtsbeschreibungen = 13,
        Hinweise = 14,
        Uebersichten = 15,
        Antraege = 16,
        Podcasts = 17,
        Anmeldung = 18,
        Webcast = 19,
        Uebungen = 20,
        InteraktiveOV = 136,
        Auslandssemester = 158,
        A1Verwaltung_Anschreiben = 100000,
        Orte = 100001,
        /// <summary>
        /// After 100001 come 1000002 and 1000003, which have one digit more, so these two lie far
        /// above the rest.
        /// </summary>
        Dozenten = 1000002,
        Dozentenbilder = 1000003,
    }

}
