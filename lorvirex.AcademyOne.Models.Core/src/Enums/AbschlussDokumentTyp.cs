/*
 * Numbering runs on implicitly from Lizenz = 1, so Abschiedsanschreiben is 12 and a member
 * inserted mid-list shifts every later value.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum AbschlussDokumentTyp
    {
        Lizenz = 1,
        LizenzAbschluss,
        Zertifikat,
        ZertifikatAbschluss,
        Diplom,
        DiplomAbschluss,
        Zeugnis,
        ZeugnisAbschluss,
        Master,
        Bachelor,
        Abschlussdokument,
        Abschiedsanschreiben
    }

}
