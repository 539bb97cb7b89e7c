/*
 * Lookup entity mapped to the Bescheinigung table, holding an integer key and a name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Bescheinigung")]
    [Index(nameof(ID), Name = "Bescheinigung$ID")]
    public class Bescheinigung
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// Name is limited to 255 characters.
        /// </summary>
        [StringLength(255)]
        public string Name { get; set; }
    }
}
