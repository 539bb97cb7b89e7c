/*
 * Protocol kinds are numbered 0 to 37, with None as 0 and the default; 21 is the only gap.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum ProtokollArt
    {
        None = 0,

        Neuanlage = 1,

        Stammdaten = 2,

        ZusatzAnschriften = 3,

        Lehrheft = 4,

        Lernkontrolle = 5,

        Seminar = 6,

        Bescheinigung = 7,

        Zahlung = 8,

        Vertragsdaten = 9,

        Bemerkungen = 10,
        SeminarEinheit = 11,
        SE_Detail = 12,
        SE_DetailDozent = 13,
        SE_DetailDozentOrg = 14,
        SE_Skript = 15,
        SE_Dozent = 16,
        SE_Ort = 17,
        Pruefung = 18,
        Korrespondenz = 19,
        Notizen = 20,
        /// <summary>
        /// BP_Detail jumps to 22, so casting 21 yields an unnamed value.
        /// </summary>
        BP_Detail = 22,
        BP_StudentKurs = 23,
        BP_Kontakte = 24,
        DatensatzHinzugefuegt = 25,
        DatensatzGeaendert = 26,
        DatensatzGeloescht = 27,
        Sachbearbeitung = 28,
        Laufzeiten = 29,
        Leistungen = 30,
        Informativ = 31,
        SEMINAR_TEILNEHMER_ANGEMELDET = 32,
        NEWTEILHAUSARBEIT = 33,
        Systemprotokoll = 34,
        ModuleBuchung = 35,
        NEUMODULE = 36,
        /// <summary>
        /// This is the highest value, 37.
        /// </summary>
        WWWTeilnehmerwebAnpassungManuellesLoeschenVonModulen = 37
    }

}
