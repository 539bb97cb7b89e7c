/*
 * Stores one applicant search by a Bildungspartner, filtered by a postcode string and a study
 * programme key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BildungspartnerBewerberSuche")]
    public class BildungspartnerBewerberSuche
    {
        [Key]
        public int BildungspartnerBewerberSucheId { get; set; }
        /// <summary>
        /// Non-nullable, so every search must belong to a partner.
        /// </summary>
        public int BPID { get; set; }
        [StringLength(50)]
        public string PLZ { get; set; }
        /// <summary>
        /// Six-character key into TemplateStudiengang. Unlike BildungspartnerDokumenteStudiengaenge
        /// it is not Required, so the programme filter can be null.
        /// </summary>
        [StringLength(6)]
        public string STUDGANGKEY { get; set; }

        [ForeignKey(nameof(BPID))]
        [InverseProperty("BildungspartnerBewerberSuches")]
        public virtual Bildungspartner BP { get; set; }
        [ForeignKey(nameof(STUDGANGKEY))]
        [InverseProperty("BildungspartnerBewerberSuches")]
        public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; }
    }
}
