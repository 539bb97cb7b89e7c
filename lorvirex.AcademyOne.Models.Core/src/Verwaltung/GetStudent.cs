/*
 * Attribute-free carrier for a student's core person data: Studid, Pid, title, salutation, ZHd,
 * names and an optional birth date.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class GetStudent
{
    public int Studid { get; set; }
    public int Pid { get; set; }
    public string? Titel { get; set; }
    public string? Anrede { get; set; }
    public string? ZHd { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public DateTime? GebDat { get; set; }
}
