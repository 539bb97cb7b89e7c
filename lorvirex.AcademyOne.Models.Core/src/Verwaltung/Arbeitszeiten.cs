/*
 * Maps one Arbeitszeiten row: a period from DatumVon to DatumBis with a Bemerkung, tied to exactly
 * one Taetigkeit, Benutzer, ArbeitszeitTyp and Kostenstellen through non-nullable integer keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Arbeitszeiten")]
    public class Arbeitszeiten
    {
        [Key]
        public int IDArbeitszeit { get; set; }
        public DateTime DatumVon { get; set; }
        public DateTime DatumBis { get; set; }
        public int TaetigkeitID { get; set; }
        public int BenutzerID { get; set; }
        public int ArbeitszeitTypID { get; set; }
        public string Bemerkung { get; set; }
        public int KostenstellenID { get; set; }

        /// <summary>
        /// Because all four foreign keys are non-nullable, EF Core treats these relationships as
        /// required, so by convention deleting a principal cascades to its Arbeitszeiten rows.
        /// </summary>
        [ForeignKey("ArbeitszeitTypID")]
        [InverseProperty("Arbeitszeitens")]
        public virtual ArbeitszeitTyp ArbeitszeitTyp { get; set; }
        [ForeignKey("BenutzerID")]
        [InverseProperty("Arbeitszeitens")]
        public virtual Benutzer Benutzer { get; set; }
        [ForeignKey("KostenstellenID")]
        [InverseProperty("Arbeitszeitens")]
        public virtual Kostenstellen Kostenstellen { get; set; }
        [ForeignKey("TaetigkeitID")]
        [InverseProperty("Arbeitszeitens")]
        public virtual Taetigkeit Taetigkeit { get; set; }
    }
}
