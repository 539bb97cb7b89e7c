/*
 * Same shape as GetAdresse without ZHd and Haupt: a carrier, without mapping attributes, for one
 * address with person, postal and company fields, identified by StudId, KursKey, Pid and Aid.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class GetAdresseHaupt
{
    public int? StudId { get; set; }
    public string? KursKey { get; set; }
    public int Pid { get; set; }
    public int Aid { get; set; }
    public int? Rolle { get; set; }
    public string? Titel { get; set; }
    public string? Anrede { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public DateTime? GebDat { get; set; }
    public string? Postfach { get; set; }
    public string? Strasse { get; set; }
    public string? Plz { get; set; }
    public string? Ort { get; set; }
    public string? Land { get; set; }
    public string? Firma1 { get; set; }
    public string? Firma2 { get; set; }
    public string? Zusatz { get; set; }
}
