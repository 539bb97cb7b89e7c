/*
 * Explicit values 1 to 3; 0 is not a member.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
    public enum Bewertungsschema
    {
        BewertungProAntwort = 1,
        BewertungProFrage = 2,
        Fitness = 3
    }
}
