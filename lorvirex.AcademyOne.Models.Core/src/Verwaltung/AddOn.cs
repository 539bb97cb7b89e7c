/*
 * Maps the AddOn table: an integer key, which also has its own named index, a name, a path and a
 * template text. It also holds an optional Institut number and two integer parameters, each paired
 * with a description of up to 50 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AddOn")]
[Index("AddOnID", Name = "AddOn$AddOnID")]
public class AddOn
{
    [Key]
    public int AddOnID { get; set; }

    [StringLength(50)]
    public string? AddOnName { get; set; }

    [StringLength(255)]
    public string? AddOnPfad { get; set; }

    /// <summary>
    /// A plain nullable integer with no navigation or foreign key declared in this class.
    /// </summary>
    public int? Institut { get; set; }

    [StringLength(255)]
    public string? Vorlage { get; set; }

    [StringLength(50)]
    public string? iParam1_Beschreibung { get; set; }

    public int? iParam1 { get; set; }

    [StringLength(50)]
    public string? iParam2_Beschreibung { get; set; }

    public int? iParam2 { get; set; }
}
