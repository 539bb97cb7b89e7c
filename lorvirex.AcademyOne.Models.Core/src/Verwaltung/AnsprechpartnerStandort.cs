/*
 * Maps the AnsprechpartnerStandort table: a row with a name and an optional Ranking that four
 * kinds of rows reference, Kur, TemplateStudiengangBildungspartnerAnsprechpartner,
 * TemplateStudiengangStandorte and TemplateStudiengangVariantenStandorte, each through a
 * navigation named Standort on their side.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("AnsprechpartnerStandort")]
    public class AnsprechpartnerStandort
    {
        /// <summary>
        /// Every collection starts as an empty list so new instances can be filled or enumerated at
        /// once; EF Core adds loaded rows into these same lists.
        /// </summary>
        public AnsprechpartnerStandort()
        {
            Kurs = new List<Kur>();
            TemplateStudiengangBildungspartnerAnsprechpartners = new List<TemplateStudiengangBildungspartnerAnsprechpartner>();
            TemplateStudiengangStandortes = new List<TemplateStudiengangStandorte>();
            TemplateStudiengangVariantenStandortes = new List<TemplateStudiengangVariantenStandorte>();
        }

        [Key]
        public int AnsprechpartnerStandortId { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        public int? Ranking { get; set; }

        [InverseProperty("Standort")]
        public virtual ICollection<Kur> Kurs { get; set; }
        [InverseProperty("Standort")]
        public virtual ICollection<TemplateStudiengangBildungspartnerAnsprechpartner> TemplateStudiengangBildungspartnerAnsprechpartners { get; set; }
        [InverseProperty("Standort")]
        public virtual ICollection<TemplateStudiengangStandorte> TemplateStudiengangStandortes { get; set; }
        [InverseProperty("Standort")]
        public virtual ICollection<TemplateStudiengangVariantenStandorte> TemplateStudiengangVariantenStandortes { get; set; }
    }
}
