/*
 * Maps a lookup table keyed by a one-character code that LH, ModulLehreinheitTemplate and templ_LH
 * reference through their Lehrform navigations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Lehrform")]
    [Index(nameof(LehrformID), Name = "Lehrform$LehrformID")]
    public class Lehrform
    {
        [Key]
        [StringLength(1)]
        public string LehrformID { get; set; }

        /// <summary>
        /// C# forbids a member with the same name as its enclosing class, so the property is
        /// Lehrform1 and Column maps it back to the Lehrform column.
        /// </summary>
        [Column("Lehrform")]
        [StringLength(50)]
        public string Lehrform1 { get; set; }

        [InverseProperty("Lehrform")]
        public virtual ICollection<LH> LHs { get; set; } = new List<LH>();
        [InverseProperty("Lehrform")]
        public virtual ICollection<ModulLehreinheitTemplate> ModulLehreinheitTemplates { get; set; } = new List<ModulLehreinheitTemplate>();
        [InverseProperty("Lehrform")]
        public virtual ICollection<templ_LH> templ_LHs { get; set; } = new List<templ_LH>();
    }
}
