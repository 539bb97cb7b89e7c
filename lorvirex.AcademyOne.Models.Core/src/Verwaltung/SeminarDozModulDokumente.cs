/*
 * Maps one SeminarDozModulDokumente row, a titled file record with its UploadDatum and an Aktiv
 * flag. It ties one SeminarDoz to one Modul through the required keys SeminarDozId and the Guid
 * ModulId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarDozModulDokumente")]
    public class SeminarDozModulDokumente
    {
        [Key]
        public int SeminarDozModulDokumentId { get; set; }
        public int SeminarDozId { get; set; }
        public Guid ModulId { get; set; }
        public bool Aktiv { get; set; }
        [StringLength(255)]
        public string? Titel { get; set; }
        [StringLength(500)]
        public string? FileName { get; set; }
        public DateTime UploadDatum { get; set; }

        /// <summary>
        /// null! only silences the nullable warning. Modul and SeminarDoz stay null until EF Core
        /// loads them or a caller sets them.
        /// </summary>
        [ForeignKey("ModulId")]
        [InverseProperty("SeminarDozModulDokumentes")]
        public virtual Modul Modul { get; set; } = null!;
        [ForeignKey("SeminarDozId")]
        [InverseProperty("SeminarDozModulDokumentes")]
        public virtual SeminarDoz SeminarDoz { get; set; } = null!;
    }
}
