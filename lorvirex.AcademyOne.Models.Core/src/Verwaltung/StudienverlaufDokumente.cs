/*
 * Maps a document name to a course key in the StudienverlaufDokumente table; Kurskey has no
 * navigation or foreign key mapped here.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudienverlaufDokumente")]
[Index("ID", Name = "StudienverlaufDokumente$ID")]
public class StudienverlaufDokumente
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string? Kurskey { get; set; }

    [StringLength(255)]
    public string? Dokument { get; set; }
}
