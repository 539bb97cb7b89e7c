/*
 * EF Core entity for lst_TxtVerlaufTabelle with only an ID key and a table name of up to 255
 * characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_TxtVerlaufTabelle")]
[Index("ID", Name = "lst_TxtVerlaufTabelle$ID")]
public partial class lst_TxtVerlaufTabelle
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string TabellenName { get; set; }
}
