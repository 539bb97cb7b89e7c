/*
 * Maps the LZThemaStudiengang link table, which joins one LZThema by the integer LZThemaID to one
 * TemplateStudiengang by the string Studiengang. Both keys are nullable, so a link row may have
 * either side empty.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("LZThemaStudiengang")]
    [Index("ID", Name = "LZThemaStudiengang$ID")]
    [Index("LZThemaID", Name = "LZThemaStudiengang$LZThemaID")]
    [Index("LZThemaID", Name = "LZThemaStudiengang$LZThemaLZThemaStudiengang")]
    [Index("Studiengang", Name = "LZThemaStudiengang$TemplateStudiengangLZThemaStudiengang")]
    public partial class LZThemaStudiengang
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// Holds the TemplateStudiengang key as text of at most six characters rather than as a
        /// number.
        /// </summary>
        [StringLength(6)]
        public string Studiengang { get; set; }
        public int? LZThemaID { get; set; }

        [ForeignKey("LZThemaID")]
        [InverseProperty("LZThemaStudiengangs")]
        public virtual LZThema LZThema { get; set; }
        [ForeignKey("Studiengang")]
        [InverseProperty("LZThemaStudiengangs")]
        public virtual TemplateStudiengang StudiengangNavigation { get; set; }
    }
}
