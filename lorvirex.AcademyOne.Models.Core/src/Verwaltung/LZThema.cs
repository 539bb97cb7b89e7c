/*
 * Maps the LZThema table: a row with a long title and a short title of up to 255 characters each,
 * linked to TemplateStudiengang rows through LZThemaStudiengang rows.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("LZThema")]
    [Index("ID", Name = "LZThema$ID")]
    public partial class LZThema
    {
        public LZThema()
        {
            // Starts empty, so a new LZThema can take links before it is saved.
            LZThemaStudiengangs = new List<LZThemaStudiengang>();
        }

        [Key]
        public int ID { get; set; }
        [StringLength(255)]
        public string LangTitel { get; set; }
        [StringLength(255)]
        public string KurzTitel { get; set; }

        [InverseProperty("LZThema")]
        public virtual ICollection<LZThemaStudiengang> LZThemaStudiengangs { get; set; }
    }
}
