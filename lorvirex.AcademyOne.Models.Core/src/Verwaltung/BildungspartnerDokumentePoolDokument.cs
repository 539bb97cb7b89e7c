/*
 * Stores the single template file of a document pool as bytes plus a content type, keyed by the
 * pool id itself.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BildungspartnerDokumentePoolDokument")]
    public class BildungspartnerDokumentePoolDokument
    {
        /// <summary>
        /// This is the primary key and the foreign key at once, so each pool has at most one such
        /// row and the row needs an existing pool.
        /// </summary>
        [Key]
        public int BildungspartnerDokumentePoolId { get; set; }
        public byte[] Dokument { get; set; }
        public string ContentType { get; set; }

        [ForeignKey(nameof(BildungspartnerDokumentePoolId))]
        [InverseProperty("BildungspartnerDokumentePoolDokument")]
        public virtual BildungspartnerDokumentePool BildungspartnerDokumentePool { get; set; }
    }
}
