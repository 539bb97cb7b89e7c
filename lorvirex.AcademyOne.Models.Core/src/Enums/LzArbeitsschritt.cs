/*
 * Keiner is 0 and the default; Offen, at 4, comes last.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum LzArbeitsschritt
    {
        Keiner = 0, 
        Eingereicht = 1, 
        Eingegangen = 2, 
        Korrigiert = 3,
        Offen = 4
    }
}
