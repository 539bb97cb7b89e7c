/*
 * EF Core entity for lst_Kuendigungart: an ID key with a non-unique index and a text of at most 50
 * characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Kuendigungart")]
[Index("ID", Name = "lst_Kuendigungart$ID")]
public partial class lst_Kuendigungart
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string Kuendigungart { get; set; }
}
