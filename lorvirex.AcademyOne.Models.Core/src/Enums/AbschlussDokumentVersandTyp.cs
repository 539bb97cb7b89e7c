/*
 * Explicit values 1 to 3; 0, the type's default, has no member.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
    public enum AbschlussDokumentVersandTyp
    {
        Postversand = 1,
        Emailversand = 2,
        OnlineCampus = 3
    }
}
