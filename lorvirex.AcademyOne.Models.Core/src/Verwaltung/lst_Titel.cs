/*
 * EF Core entity for lst_Titel: a title up to 50 characters, indexed on ID and Titel, with the
 * Person rows that reference it through TitelNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Titel")]
[Index("ID", Name = "lst_Titel$ID")]
[Index("Titel", Name = "lst_Titel$lst_TitelTitel")]
public partial class lst_Titel
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string Titel { get; set; }

    [InverseProperty("TitelNavigation")]
    public virtual ICollection<Person> People { get; set; } = new List<Person>();
}
