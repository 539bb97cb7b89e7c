/*
 * Maps the StudentAktenProtokoll table. Each row is one entry tied to a StudentAkten record and
 * holds a before value, an after value, an entry date, a numeric kind and free text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenProtokoll")]
public class StudentAktenProtokoll
{
    [Key]
    public int StudentAktenProtokollId { get; set; }

    public int StudentAktenId { get; set; }

    public string? Sachbearbeiter { get; set; }

    public DateTime? EintragDatum { get; set; }

    public string? WertVorher { get; set; }

    public string? WertNachher { get; set; }

    public int? ProtokollArt { get; set; }

    public string? Sonstiges { get; set; }

    /// <summary>
    /// This link is required because StudentAktenId is a non-nullable int. null! only silences the
    /// nullable warning until EF Core loads the navigation.
    /// </summary>
    [ForeignKey("StudentAktenId")]
    [InverseProperty("StudentAktenProtokolls")]
    public virtual StudentAkten StudentAkten { get; set; } = null!;
}
