/*
 * Maps a Land with Name and Gebiet text, each tied to a Kontinent. KontinentID is a non-nullable
 * int, so every row needs an existing Kontinent.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Land")]
    public class Land
    {
        [Key]
        public int LandID { get; set; }
        [StringLength(100)]
        public string Name { get; set; }
        [StringLength(500)]
        public string Gebiet { get; set; }
        public int KontinentID { get; set; }

        [ForeignKey(nameof(KontinentID))]
        [InverseProperty("Lands")]
        public virtual Kontinent Kontinent { get; set; }
    }
}
