/*
 * Maps a Rechnungskrei row with a short code and a description, and lists the GebuehrArt and
 * InstitutRechnungskrei rows that point back through their Rechnungskreis navigation.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Index("Bezeichnung", Name = "Rechnungskreis$Bezeichnung", IsUnique = true)]
    [Index("Bezeichnung", Name = "Rechnungskreis$idxBezeichnung")]
    public partial class Rechnungskrei
    {
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// Required and at most 5 characters. The unique index allows each Bezeichnung only once,
        /// so inserting a code that already exists fails in the database.
        /// </summary>
        [Required]
        [StringLength(5)]
        public string Bezeichnung { get; set; } = null!;

        [Required]
        [StringLength(50)]
        public string Beschreibung { get; set; } = null!;

        [InverseProperty("Rechnungskreis")]
        public virtual ICollection<GebuehrArt> GebuehrArts { get; set; } = new List<GebuehrArt>();

        [InverseProperty("Rechnungskreis")]
        public virtual ICollection<InstitutRechnungskrei> InstitutRechnungskreis { get; set; } = new List<InstitutRechnungskrei>();
    }
}
