/*
 * Maps the Anrede table; the text property is named Anrede1 because C# forbids a member sharing
 * its class name, and Column maps it back.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Anrede")]
    [Index("AnredeID", Name = "Anrede$AnredeID")]
    public class Anrede
    {
        [Key]
        public int AnredeID { get; set; }
        [Column("Anrede")]
        [StringLength(24)]
        public string Anrede1 { get; set; }
    }
}
