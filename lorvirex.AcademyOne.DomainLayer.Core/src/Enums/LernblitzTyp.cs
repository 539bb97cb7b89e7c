/*
 * Three Lernblitz kinds, Video, Lernseite and LernItem, numbered 0 to 2.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.Enums;

public enum LernblitzTyp
{
    Video,
    Lernseite,
    LernItem
}
