/*
 * Maps the App table with integer key ID and an AppName of at most 50 characters; AppPath rows
 * reference it.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("App")]
    [Index("ID", Name = "App$ID")]
    public class App
    {
        [Key]
        public int ID { get; set; }
        [StringLength(50)]
        public string AppName { get; set; }
    }
}
