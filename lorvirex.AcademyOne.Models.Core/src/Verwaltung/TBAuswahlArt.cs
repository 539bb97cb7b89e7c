/*
 * Lookup table for TBAuswahl kinds whose ID, already the key, also carries a unique index. Its
 * collection pairs with TBAuswahl.AuswahlNavigation rather than a property named after this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TBAuswahlArt")]
[Index("ID", Name = "TBAuswahlArt$ID", IsUnique = true)]
public partial class TBAuswahlArt
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string? Name { get; set; }

    [StringLength(255)]
    public string? Beschreibung { get; set; }

    [InverseProperty("AuswahlNavigation")]
    public virtual ICollection<TBAuswahl> TBAuswahls { get; set; } = new List<TBAuswahl>();
}
