/*
 * Numbering starts at 1, so Modul is 2 and 0 is undefined.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum AbschlussDokumentHerkunftTyp
    {
        Studiengang = 1,
        Modul
    }

}
