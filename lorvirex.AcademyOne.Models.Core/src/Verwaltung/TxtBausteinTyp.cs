/*
 * Maps the TxtBausteinTyp lookup table of named and described types, each listing the
 * TxtBausteinAbsatz rows that reference it through their TypNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtBausteinTyp")]
[Index("ID", Name = "TxtBausteinTyp$ID1", IsUnique = true)]
public class TxtBausteinTyp
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Name is capped at 50 characters and Beschreibung at 255, and these limits set the column
    /// lengths.
    /// </summary>
    [StringLength(50)]
    public string? Name { get; set; }

    [StringLength(255)]
    public string? Beschreibung { get; set; }

    [InverseProperty("TypNavigation")]
    public virtual ICollection<TxtBausteinAbsatz> TxtBausteinAbsatzs { get; set; } = new List<TxtBausteinAbsatz>();
}
