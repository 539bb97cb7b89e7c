/*
 * Maps a simple lookup of named entries keyed by an int ID, which also has its own named index.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Lizenz")]
    [Index(nameof(ID), Name = "Lizenz$ID")]
    public class Lizenz
    {
        [Key]
        public int ID { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
    }
}
