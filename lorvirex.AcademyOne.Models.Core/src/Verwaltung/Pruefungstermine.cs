/*
 * Maps a Pruefungstermine row with an optional date, seminar unit, location, organisation id and a
 * nullable voll flag.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Pruefungstermine")]
[Index("Datum", Name = "Pruefungstermine$Datum", IsUnique = true)]
[Index("OrgID", Name = "Pruefungstermine$OrgID")]
[Index("SeminarEinheit", Name = "Pruefungstermine$SeminarEinheitPruefungstermine")]
public partial class Pruefungstermine
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Precision(0) stores whole seconds, and the unique index on Datum allows only one row for
    /// each stored second.
    /// </summary>
    [Precision(0)]
    public DateTime? Datum { get; set; }

    public int? SeminarEinheit { get; set; }

    public bool? voll { get; set; }
    
    public int? Pruefungsort { get; set; }

    public int? OrgID { get; set; }
}
