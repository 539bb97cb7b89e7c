/*
 * Forms are numbered 1 to 22 and 100 to 106, with alle at -1; 0 and 23 to 99 are undefined.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum Lernzielform
    {
        Einsendearbeit = 1,
        Klausur = 2,
        Zertifikat = 3,
        Teilnahmebescheinigung = 4,
        Lizenz = 5,
        Kolloquium = 6,
        Praesentation = 7,
        Lehrprobe = 8,
        Projektarbeit = 9,
        Praktikum = 10,
        MuendlichePruefung = 11,
        Unterrichtsentwurf = 12,
        Fallstudie = 13,
        Webtest = 14,
        Hausarbeit = 15,
        HausarbeitUndPraesentation = 16,
        Uebungsklausur = 17,
        Webpruefung = 18,
        Abschlussarbeit = 19,
        Praxisphase = 20,
        Ausbildungsnachweis = 21,
        Praxisbericht = 22,
        /// <summary>
        /// alle is -1, outside both ranges, so it cannot collide with any other member.
        /// </summary>
        alle = -1,
        Leistungsuebersicht = 100,
        Block = 101,
        Onlineaufgabe = 102,
        Onlinepruefung = 103,
        Fachtest = 104,
        /// <summary>
        /// UNBEKANNT is 105, not 0, so the default value is not this member.
        /// </summary>
        UNBEKANNT = 105,
        Promotion = 106
    }

}
