/*
 * Join row that assigns a document pool to one study programme by its six-character key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BildungspartnerDokumenteStudiengaenge")]
    public class BildungspartnerDokumenteStudiengaenge
    {
        [Key]
        public int BildungspartnerDokumenteStudiengangId { get; set; }
        public int BildungspartnerDokumentePoolId { get; set; }
        /// <summary>
        /// Required and limited to 6 characters. This class has no navigation to
        /// TemplateStudiengang, so the key is stored as a plain value.
        /// </summary>
        [Required]
        [StringLength(6)]
        public string STUDGANGKEY { get; set; }

        [ForeignKey(nameof(BildungspartnerDokumentePoolId))]
        [InverseProperty("BildungspartnerDokumenteStudiengaenges")]
        public virtual BildungspartnerDokumentePool BildungspartnerDokumentePool { get; set; }
    }
}
