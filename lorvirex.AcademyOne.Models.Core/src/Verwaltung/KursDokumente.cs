/*
 * Maps a document attached to a Kur. Each row must name a Kur through KURSKEY and a
 * DokumentenPoolTypen through DokumentenTyp, and it may point to an LH through LehreinheitID.
 * StudiumDokumente rows refer back to it through their KursDok navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("KursDokumente")]
    [Index(nameof(KURSKEY), Name = "KursDokumente$FK1_KursDokumente_Kurs")]
    [Index(nameof(DokumentenTyp), Name = "KursDokumente$FK1_KursDokumente_DokumentenPoolTypen")]
    public class KursDokumente
    {
        [Key]
        public int KursDokId { get; set; }
        [Required]
        [StringLength(50)]
        public string KURSKEY { get; set; }
        /// <summary>
        /// A non-nullable int foreign key, so every row needs an existing DokumentenPoolTypen id.
        /// </summary>
        public int DokumentenTyp { get; set; }
        [Required]
        [StringLength(255)]
        public string Datei { get; set; }
        [Required]
        [StringLength(255)]
        public string Titel { get; set; }
        /// <summary>
        /// Both dates are required and use Precision(0), so they are stored in whole seconds.
        /// </summary>
        [Precision(0)]
        public DateTime DatumVon { get; set; }
        [Precision(0)]
        public DateTime DatumBis { get; set; }
        public bool? Anmeldung { get; set; }
        public bool? Templated { get; set; }
        public int? LehreinheitID { get; set; }
        public Guid? TemplateStudiengangModulId { get; set; }
        public bool? Lernblitz { get; set; }
        [StringLength(100)]
        public string LernblitzKey { get; set; }
        public int? StudiengangVariante { get; set; }

        [ForeignKey(nameof(DokumentenTyp))]
        [InverseProperty("KursDokumentes")]
        public virtual DokumentenPoolTypen DokumentenTypNavigation { get; set; }
        [ForeignKey(nameof(KURSKEY))]
        [InverseProperty("KursDokumentes")]
        public virtual Kur KURSKEYNavigation { get; set; }
        /// <summary>
        /// LH.KursDokumentes names this property in its InverseProperty, so renaming one side means
        /// renaming the other.
        /// </summary>
        [ForeignKey(nameof(LehreinheitID))]
        [InverseProperty("KursDokumentes")]
        public virtual LH Lehreinheit { get; set; }
        [InverseProperty("KursDok")]
        public virtual ICollection<StudiumDokumente> StudiumDokumentes { get; set; } = new List<StudiumDokumente>();
    }
}
