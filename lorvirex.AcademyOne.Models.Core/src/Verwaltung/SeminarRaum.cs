using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// A seminar room; seminar units book it through SeminarEinheitRaeume.
/// </summary>
[Table("SeminarRaum")]
public partial class SeminarRaum
{
    [Key]
    public int RaumID { get; set; }

    [InverseProperty("Raum")]
    public virtual ICollection<SeminarEinheitRaeume> SeminarEinheitRaeumes { get; set; } = new List<SeminarEinheitRaeume>();
}
