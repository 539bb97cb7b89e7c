/*
 * Permission identifiers with explicit numbers from 1 to 109; because of gaps and out-of-order
 * entries, position in the source says nothing about value, and 0 or any integer in a gap converts
 * to no named member.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    /// <summary>
    /// There is no [Flags]; each value stands for one permission, not a set of bits.
    /// </summary>
    public enum Berechtigung
    {
        Buchhaltung = 1,

        AcademyOneAdmin = 2,

        Geschäftsführer = 3,

        Verwaltung = 4,

        /// <summary>
        /// Value 5 is skipped, so Enum.IsDefined returns false for it.
        /// </summary>
        Versand = 6,

        Neuanlage = 7,

        Vertrag = 8,

        Anmeldebestätigung = 9,

        Einsendearbeiten = 10,

        FormularBearbeitung = 11,

        Reorganisation = 12,

        Pruefungstermine = 13,

        Absolvent = 14,

        MailVersand = 15,

        MassenBescheinigung = 16,

        Seminar = 17,

        DTAUS = 18,

        Aktion = 19,

        Statistik = 20,

        Statistik_Level1 = 21,

        /// <summary>
        /// From here the values are not in ascending order: 36 and 79 come before 22, 23 and 25.
        /// </summary>
        Interessenten = 24,

        InteressentenAnschreibenBearbeiten = 36,

        /// <summary>
        /// InteressentDrucken is 79 and InteressentenDrucken is 22; the names differ only by the
        /// letters en, so they are easy to confuse.
        /// </summary>
        InteressentDrucken = 79,

        InteressentenDrucken = 22,

        StudiengangAdmin = 23,

        StatistikAddon = 25,

        SeminarAnsicht = 26,

        SeminarBearbeitung = 27,

        Workshops = 28,

        Skript = 29,

        Status = 30,

        SeminarAdmin = 31,

        A1SeminarOpen = 32,

        WerbeartModifizierung = 33,

        BilderGalerie = 34,

        KursLoeschen = 35,

        PrueflingeContainer = 37,

        StudentenverwaltungStart = 38,

        AktionExklusivOnlineStudent = 39,

        Aushilfen = 40,

        PruefungsterminAssistent = 41,

        PruefungBearbeiten = 42,

        Pruefungsthemen = 43,

        StudiengangAdmin_Studienverlauf = 44,

        StudiengangAdmin_Seminar = 45,

        StudiengangAdmin_Leistungen = 46,

        StudiengangAdmin_Einstellungen = 47,

        Word_LZ_Zeugnis = 48,

        Word_LZ_Diplom = 49,

        Word_LZ_Diplom_Vorlagen = 50,

        Word_LZ_Zeugnis_Vorlagen = 51,

        Word_Bescheinigung_Teilnahme = 52,

        Word_Bescheinigung_Gebuehr = 53,

        Word_Bescheinigung_Finanzamt = 54,

        Word_Bescheinigung_Teilnahme_Vorlage = 55,

        Word_Bescheinigung_Gebuehr_Vorlage = 56,

        Word_Bescheinigung_Finanzamt_Vorlage = 57,

        Word_Bescheinigung_Admin = 58,

        Pruefungskriterien = 59,

        Pruefungsseminare = 60,

        A1IV_Admin = 61,

        Kursrichtlinien_Admin = 62,

        KursAnlegen = 63,

        Remove_WebAnmeldung = 64,

        /// <summary>
        /// No member takes 65; numbering resumes at 66.
        /// </summary>
        Briefvorlagen = 66,

        RabattSystem = 67,

        StudiengangAdmin_Gebuehr = 68,

        /// <summary>
        /// Values 69 and 70 are not defined, nor is 72 below.
        /// </summary>
        WordStandardDrucker = 71,

        /// <summary>
        /// Identifiers may contain letters such as ä and ü, as here and in Geschäftsführer and
        /// Anmeldebestätigung.
        /// </summary>
        Einsendearbeiten_Fristverlängerung = 73,

        DMSAdmin = 74,

        Import = 75,

        DMSOpen = 76,

        Konfigurationsänderung = 77,

        Seminar_Zuweisen = 78,

        /// <summary>
        /// Numbering continues after 78; 79 belongs to InteressentDrucken further up.
        /// </summary>
        VBG_Statistik = 80,

        Seminarort = 81,

        Pruefungsort = 82,

        Administrator = 83,

        Berechtigungen = 84,

        Organisation = 85,

        Benutzer = 86,

        Partnerrabatte = 87,

        Kursbereiche = 88,

        Eigenschaften = 89,

        ZeiterfassungsAdmin = 90,

        PushNachricht = 91,

        KlausurManagement = 92,

        Probestudium = 93,

        DozentBearbeitung = 94,

        KlausurKatalogEditor = 95,

        KlausurDefinition = 96,

        KlausurDrucken = 97,

        InteressentDOIExtern = 98,

        StudiengangModulVorlage = 99,

        AutoMailAdmin = 100,

        SeminarBetreuung = 101,

        Anmeldungsmanagement = 102,

        AnmeldungsmanagementVoraussetzungen = 103,

        SeminarTeilnehmerLoeschenSeminar = 104,

        SeminarTeilnehmerLoeschenPruefung = 105,

        AbschlussdokumenteOnline = 106,

        OnlineCampusSperren = 107,

        AnmeldungsmanagementMatchingTool = 108,

        /// <summary>
        /// This is the highest value; C# accepts a duplicate number silently, which would make two
        /// names alias one permission.
        /// </summary>
        AbschlussdokumenteContainerEntfernen = 109

    }
}
