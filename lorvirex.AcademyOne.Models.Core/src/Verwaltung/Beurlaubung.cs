/*
 * Lookup entity for leave reasons: the key BeurlaubungID and a Grund text of at most 100
 * characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Beurlaubung")]
    public class Beurlaubung
    {
        [Key]
        public int BeurlaubungID { get; set; }
        [StringLength(100)]
        public string Grund { get; set; }
    }
}
