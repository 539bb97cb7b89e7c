/*
 * Defines two participant languages, Deutsch and Englisch, numbered 0 and 1.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public enum Language
{
    Deutsch,
    Englisch,
}
