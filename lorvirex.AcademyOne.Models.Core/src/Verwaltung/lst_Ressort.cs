/*
 * EF Core entity for lst_Ressort with a unique index on ID, an optional Ranking and the Benutzer
 * rows that link back through RessortNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Ressort")]
[Index("ID", Name = "lst_Ressort$ID", IsUnique = true)]
public partial class lst_Ressort
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string Titel { get; set; }

    public int? Ranking { get; set; }

    [InverseProperty("RessortNavigation")]
    public virtual ICollection<Benutzer> Benutzers { get; set; } = new List<Benutzer>();
}
