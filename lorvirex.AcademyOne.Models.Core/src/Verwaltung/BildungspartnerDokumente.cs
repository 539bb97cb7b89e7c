/*
 * Holds one document uploaded for a Bildungspartner as raw bytes with its content type, optionally
 * tied to a BildungspartnerDokumentePool entry.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BildungspartnerDokumente")]
    public class BildungspartnerDokumente
    {
        [Key]
        public int DokumentID { get; set; }
        /// <summary>
        /// The link to the partner is required, while the pool link below is optional.
        /// </summary>
        public int BPID { get; set; }
        public string Beschreibung { get; set; }
        /// <summary>
        /// The whole file sits in this row, so loading the entity also loads the bytes unless the
        /// query projects them away.
        /// </summary>
        public byte[] Dokument { get; set; }
        public string ContentType { get; set; }
        public int? BildungspartnerDokumentePoolId { get; set; }

        [ForeignKey(nameof(BPID))]
        [InverseProperty("BildungspartnerDokumentes")]
        public virtual Bildungspartner BP { get; set; }
        [ForeignKey(nameof(BildungspartnerDokumentePoolId))]
        [InverseProperty("BildungspartnerDokumentes")]
        public virtual BildungspartnerDokumentePool BildungspartnerDokumentePool { get; set; }
    }
}
