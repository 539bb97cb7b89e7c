/*
 * Join row that assigns a document pool to a TemplateStudiengangBereich id and, optionally, a
 * faculty id. Only the pool has a navigation property; the other two are plain ids.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BildungspartnerDokumenteFachbereiche")]
    public class BildungspartnerDokumenteFachbereiche
    {
        [Key]
        public int BildungspartnerDokumenteFachbereichId { get; set; }
        /// <summary>
        /// Non-nullable, so each row must belong to a pool.
        /// </summary>
        public int BildungspartnerDokumentePoolId { get; set; }
        public int TemplateStudiengangBereichId { get; set; }
        public int? FakultaetId { get; set; }

        [ForeignKey(nameof(BildungspartnerDokumentePoolId))]
        [InverseProperty("BildungspartnerDokumenteFachbereiches")]
        public virtual BildungspartnerDokumentePool BildungspartnerDokumentePool { get; set; }
    }
}
