/*
 * Declares the ProtokollTyp enumeration nested in the partial context class, giving each of its
 * ten members an explicit integer from 0 to 9.
 */
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class A1VerwaltungContext : DbContext
{
    public enum ProtokollTyp
    {
        Teilnehmer = 0,
        Seminar = 1,
        Bildungsparter = 2,
        Kurs = 3,
        Studiengang = 4,
        Modul = 5,
        Normal = 6,
        Bearbeiten = 7,
        All = 8,
        None = 9
    }
}
