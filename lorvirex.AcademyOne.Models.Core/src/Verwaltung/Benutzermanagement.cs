/*
 * Maps the Benutzermanagement table as a key plus two nullable int columns with no navigation
 * properties, so no relationship is declared here by annotation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Benutzermanagement")]
    public class Benutzermanagement
    {
        [Key]
        public int ID { get; set; }
        public int? Benutzername { get; set; }
        public int? Berechtigung { get; set; }
    }
}
