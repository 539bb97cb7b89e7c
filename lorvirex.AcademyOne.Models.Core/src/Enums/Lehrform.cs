/*
 * None is 0 and the default; Sonstiges through Webcast run from 1 to 12 without gaps.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum Lehrform
    {
        None = 0,
        Sonstiges = 1,
        Webinar = 2,
        Skript = 3,
        Lehrheft = 4,
        Seminar = 5,
        Workshop = 6,
        Onlinephase = 7,
        Podcast = 8,
        Onlinevorlesung = 9,
        Elearning = 10,
        InteraktiveOV = 11,
        Webcast = 12
    }

}
