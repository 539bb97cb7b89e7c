/*
 * Maps SeminarConfig as rows of nullable Parameter, Value and Beschreibung text of at most 50, 50
 * and 255 characters, keyed and indexed by ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("SeminarConfig")]
[Index("ID", Name = "SeminarConfig$ID")]
public partial class SeminarConfig
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string? Parameter { get; set; }

    [StringLength(50)]
    public string? Value { get; set; }

    [StringLength(255)]
    public string? Beschreibung { get; set; }
}
