/*
 * Defines module kinds as an enum numbered 1 to 9 without gaps, so the default value 0 names no
 * member.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
    public enum ModulTyp
    {
        /// <summary>
        /// Explicit values from 1.
        /// </summary>
        Standardmodul = 1,
        Aufbaumodul = 2,
        Ergaenzungsmodul = 3,
        Pflichtmodul = 4,
        Alumnimodul = 5,
        Seminar = 6,
        Seminarmgm = 7,
        Webinar = 8,
        Lernmodul = 9
    }

}
