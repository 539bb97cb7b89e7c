/*
 * Defines a document pool: a named template with a ranking, an optional document type, at most one
 * stored template file, and lists of faculty areas, study programmes and partner documents that
 * use it. The faculty-area and programme rows attach the pool to TemplateStudiengangBereich ids
 * and STUDGANGKEY values. BildungspartnerDokumente rows are partner files filed under the pool.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BildungspartnerDokumentePool")]
    public class BildungspartnerDokumentePool
    {
        [Key]
        public int BildungspartnerDokumentePoolId { get; set; }
        public bool Aktiv { get; set; }
        public string Name { get; set; }
        public string Beschreibung { get; set; }
        public bool AutoBPZuweisung { get; set; }
        public int? BildungspartnerDokumentTypId { get; set; }
        /// <summary>
        /// Ranking is a non-nullable int, so every pool carries a value, which is 0 by default.
        /// </summary>
        public int Ranking { get; set; }
        public bool? UploadBildungspartner { get; set; }

        /// <summary>
        /// The key is nullable, so a pool may have no document type.
        /// </summary>
        [ForeignKey(nameof(BildungspartnerDokumentTypId))]
        [InverseProperty("BildungspartnerDokumentePools")]
        public virtual BildungspartnerDokumenteTyp BildungspartnerDokumentTyp { get; set; }
        /// <summary>
        /// This is a one-to-one link: the dependent BildungspartnerDokumentePoolDokument uses the
        /// pool id as its own primary key, so a pool has at most one stored file.
        /// </summary>
        [InverseProperty(nameof(BildungspartnerDokumentePoolDokument.BildungspartnerDokumentePool))]
        public virtual BildungspartnerDokumentePoolDokument BildungspartnerDokumentePoolDokument { get; set; }
        [InverseProperty(nameof(BildungspartnerDokumenteFachbereiche.BildungspartnerDokumentePool))]
        public virtual ICollection<BildungspartnerDokumenteFachbereiche> BildungspartnerDokumenteFachbereiches { get; set; } = new List<BildungspartnerDokumenteFachbereiche>();
        [InverseProperty(nameof(BildungspartnerDokumenteStudiengaenge.BildungspartnerDokumentePool))]
        public virtual ICollection<BildungspartnerDokumenteStudiengaenge> BildungspartnerDokumenteStudiengaenges { get; set; } = new List<BildungspartnerDokumenteStudiengaenge>();
        [InverseProperty(nameof(BildungspartnerDokumente.BildungspartnerDokumentePool))]
        public virtual ICollection<BildungspartnerDokumente> BildungspartnerDokumentes { get; set; } = new List<BildungspartnerDokumente>();
    }
}
