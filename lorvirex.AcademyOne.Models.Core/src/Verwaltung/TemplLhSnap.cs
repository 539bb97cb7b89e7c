/*
 * Holds the same scalar columns as TemplLh minus Pages, Beschreibung, the template Guid, weight
 * and Lernblitz, plus Kurskey and TimeStamp. It has no navigation properties, so loading one loads
 * no related rows.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class TemplLhSnap
{
    public int TemplLhid { get; set; }

    public string Kurskey { get; set; } = null!;

    /// <summary>
    /// This is a non-nullable DateTime, so an instance that was never assigned holds
    /// DateTime.MinValue.
    /// </summary>
    public DateTime TimeStamp { get; set; }

    public string Studgangkey { get; set; } = null!;

    public string Bez { get; set; } = null!;

    public string LehrformId { get; set; } = null!;

    public string Druckvorstufe { get; set; } = null!;

    public short Monat { get; set; }

    public int? Tag { get; set; }

    public bool? Aktuell { get; set; }

    public bool? Deleted { get; set; }

    public string? DruckvorstufePfad { get; set; }
}
