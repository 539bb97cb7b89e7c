/*
 * Maps one dated part of a SeminarEinheit, keyed by SEDID and tied to its unit through SEID. It
 * holds place, time span, remarks, content, links, an optional LZForm through LernzielformId and
 * an optional SeminarDetail template. Rows of SeminarEinheitDetailBetreuer,
 * SeminarEinheitDetailDozent, SeminarEinheitDetailModul, ModulPruefungKlausurSemEinheit,
 * SeminarDozEinladung and TeilnehmerWorkshop attach as collections keyed back to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    /// <summary>
    /// SEID and OrtID each carry two indexes under different names, and SEDID, already the key,
    /// gets one more named index.
    /// </summary>
    [Table("SeminarEinheitDetail")]
    [Index("OrtID", Name = "SeminarEinheitDetail$OrtID")]
    [Index("SEID", Name = "SeminarEinheitDetail$SemEinheitID")]
    [Index("SEDID", Name = "SeminarEinheitDetail$SemPlanID")]
    [Index("SEID", Name = "SeminarEinheitDetail$SeminarEinheitSeminarEinheitDetail")]
    [Index("OrtID", Name = "SeminarEinheitDetail$SeminarOrtSeminarEinheitDetail")]
    public class SeminarEinheitDetail
    {
        /// <summary>
        /// Collections start empty so children can be added to a new detail without null checks.
        /// </summary>
        public SeminarEinheitDetail()
        {
            ModulPruefungKlausurSemEinheits = new List<ModulPruefungKlausurSemEinheit>();
            SeminarDozEinladungs = new List<SeminarDozEinladung>();
            SeminarEinheitDetailBetreuers = new List<SeminarEinheitDetailBetreuer>();
            SeminarEinheitDetailDozents = new List<SeminarEinheitDetailDozent>();
            SeminarEinheitDetailModuls = new List<SeminarEinheitDetailModul>();
            TeilnehmerWorkshops = new List<TeilnehmerWorkshop>();
        }

        [Key]
        public int SEDID { get; set; }
        /// <summary>
        /// SEID is nullable, so a detail can exist without a unit, and SE is then null.
        /// </summary>
        public int? SEID { get; set; }
        public int? OrtID { get; set; }
        [Precision(0)]
        public DateTime? Von { get; set; }
        [Precision(0)]
        public DateTime? Bis { get; set; }
        /// <summary>
        /// Under #nullable disable, unmarked strings such as BemerkungIntern, Inhalt and Url map to
        /// nullable columns. Only Titel is Required.
        /// </summary>
        public string BemerkungIntern { get; set; }
        [StringLength(255)]
        public string Bemerkung { get; set; }
        public bool? BermerkungZeigen { get; set; }
        public string Inhalt { get; set; }
        [Required]
        [StringLength(255)]
        public string Titel { get; set; }
        public int? TemplateSeminarDetailId { get; set; }
        [StringLength(500)]
        public string? AufzeichnungUrl { get; set; }
        [StringLength(500)]
        public string Url { get; set; }
        public int? LernzielformId { get; set; }

        [ForeignKey("LernzielformId")]
        [InverseProperty("SeminarEinheitDetails")]
        public virtual LZForm Lernzielform { get; set; }
        [ForeignKey("OrtID")]
        [InverseProperty("SeminarEinheitDetails")]
        public virtual SeminarOrt Ort { get; set; }
        [ForeignKey("SEID")]
        [InverseProperty("SeminarEinheitDetails")]
        public virtual SeminarEinheit SE { get; set; }
        [ForeignKey("TemplateSeminarDetailId")]
        [InverseProperty(nameof(SeminarDetail.SeminarEinheitDetails))]
        public virtual SeminarDetail? TemplateSeminarDetail { get; set; }
        /// <summary>
        /// Three collections pair with child navigations named SemEinheit or Workshop rather than
        /// SED, and each string must match that property name on the child class.
        /// </summary>
        [InverseProperty("SemEinheit")]
        public virtual ICollection<ModulPruefungKlausurSemEinheit> ModulPruefungKlausurSemEinheits { get; set; }
        [InverseProperty("Workshop")]
        public virtual ICollection<SeminarDozEinladung> SeminarDozEinladungs { get; set; }
        [InverseProperty("SED")]
        public virtual ICollection<SeminarEinheitDetailBetreuer> SeminarEinheitDetailBetreuers { get; set; }
        [InverseProperty("SED")]
        public virtual ICollection<SeminarEinheitDetailDozent> SeminarEinheitDetailDozents { get; set; }
        [InverseProperty("SED")]
        public virtual ICollection<SeminarEinheitDetailModul> SeminarEinheitDetailModuls { get; set; }
        [InverseProperty("Workshop")]
        public virtual ICollection<TeilnehmerWorkshop> TeilnehmerWorkshops { get; set; }
    }
}
