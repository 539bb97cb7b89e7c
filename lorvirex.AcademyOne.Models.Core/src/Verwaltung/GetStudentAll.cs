/*
 * Wider student record than GetStudent, without ZHd but adding remarks, qualification, a sport
 * success flag and text, a deletion date, advertising fields, T-shirt choice, online registration
 * and prior-student flags, and IntDatum.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class GetStudentAll
{
    public int Studid { get; set; }
    public int Pid { get; set; }
    public string? Titel { get; set; }
    public string? Anrede { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public DateTime? GebDat { get; set; }
    public string? Bemerkungen { get; set; }
    public string? AlteSvkey { get; set; }
    public string? Qualifikation { get; set; }
    public bool? SportErfolg { get; set; }
    public string? SportErfolgTxt { get; set; }
    public DateTime? LoeschDatum { get; set; }
    public int? IntWerbe1 { get; set; }
    public int? Intwerbe2 { get; set; }
    public string? Intwerbe3 { get; set; }
    public bool? Tshirt { get; set; }
    public string? TshirtSize { get; set; }
    public bool? OnlineAnmeldung { get; set; }
    /// <summary>
    /// Nullable, so a student may have no origin; no foreign key attribute links it to Herkunft
    /// here.
    /// </summary>
    public int? HerkunftId { get; set; }
    public DateTime? IntDatum { get; set; }
    public bool? BereitsStudent { get; set; }
}
