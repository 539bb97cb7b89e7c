/*
 * EF Core entity for lst_Rolle: a name up to 50 characters, a Bemerkung with no length attribute
 * and the Adresse rows that reference the role via RolleNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Rolle")]
[Index("ID", Name = "lst_Rolle$ID")]
public partial class lst_Rolle
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string Bezeichnung { get; set; }

    public string Bemerkung { get; set; }

    [InverseProperty("RolleNavigation")]
    public virtual ICollection<Adresse> Adresses { get; set; } = new List<Adresse>();
}
