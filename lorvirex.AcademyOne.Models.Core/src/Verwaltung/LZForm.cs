/*
 * Maps the LZForm table: a named row with an optional group in lst_LZForm_Gruppe. LZ, ModulLZ,
 * SeminarDetail, SeminarEinheitDetail and templ_LZ rows all reference it. The constructor gives
 * each of the five collections an empty list, so a new form can gather dependents before it is
 * saved.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("LZForm")]
    [Index("ID", Name = "LZForm$ID", IsUnique = true)]
    [Index("LZFormGruppe", Name = "LZForm$lst_LZForm_GruppeLZForm")]
    public partial class LZForm
    {
        public LZForm()
        {
            LZs = new List<LZ>();
            ModulLZs = new List<ModulLZ>();
            SeminarDetails = new List<SeminarDetail>();
            SeminarEinheitDetails = new List<SeminarEinheitDetail>();
            templ_LZs = new List<templ_LZ>();
        }
        [Key]
        public int ID { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        public int? LZFormGruppe { get; set; }

        [ForeignKey("LZFormGruppe")]
        [InverseProperty("LZForms")]
        public virtual lst_LZForm_Gruppe LZFormGruppeNavigation { get; set; }
        [InverseProperty("LZFormNavigation")]
        public virtual ICollection<LZ> LZs { get; set; }
        [InverseProperty("LZForm")]
        public virtual ICollection<ModulLZ> ModulLZs { get; set; }
        /// <summary>
        /// SeminarDetail and SeminarEinheitDetail expose their link to this form as Lernzielform,
        /// so these inverse names differ from the LZFormNavigation used by LZ and templ_LZ.
        /// </summary>
        [InverseProperty("Lernzielform")]
        public virtual ICollection<SeminarDetail> SeminarDetails { get; set; }
        [InverseProperty("Lernzielform")]
        public virtual ICollection<SeminarEinheitDetail> SeminarEinheitDetails { get; set; }
        [InverseProperty("LZFormNavigation")]
        public virtual ICollection<templ_LZ> templ_LZs { get; set; }
    }
}
