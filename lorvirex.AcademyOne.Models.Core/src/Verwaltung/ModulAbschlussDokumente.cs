/*
 * Maps the ModulAbschlussDokumente table, keyed by IdMad. Each row may belong to one Modul and one
 * AbschlussdokumentenTypen row. Its stored content sits in two one-to-one dependents,
 * ModulAbschlussDokumenteDokument and ModulAbschlussDokumenteDokumentMail, whose keys equal IdMad,
 * and StudentKursAbschlussDokumente rows refer back to it.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("ModulAbschlussDokumente")]
    public partial class ModulAbschlussDokumente
    {
        public ModulAbschlussDokumente()
        {
            StudentKursAbschlussDokumentes = new List<StudentKursAbschlussDokumente>();
        }

        [Key]
        public int IdMad { get; set; }
        /// <summary>
        /// This Guid foreign key is named Modul, so the Modul navigation is called ModulNavigation.
        /// </summary>
        public Guid? Modul { get; set; }
        /// <summary>
        /// StudiumModulLzId and StudiumModulLzId2 have no navigation property in this class.
        /// </summary>
        public int? StudiumModulLzId { get; set; }
        public string Name { get; set; }
        public string Bemerkung { get; set; }
        public int? Typ { get; set; }
        public int? StudiumModulLzId2 { get; set; }

        [InverseProperty("IdModulabschlussDokumentNavigation")]
        public virtual ModulAbschlussDokumenteDokument ModulAbschlussDokumenteDokument { get; set; }
        [InverseProperty("IdModulabschlussDokumentNavigation")]
        public virtual ModulAbschlussDokumenteDokumentMail ModulAbschlussDokumenteDokumentMail { get; set; }
        [ForeignKey("Modul")]
        [InverseProperty("ModulAbschlussDokumentes")]
        public virtual Modul ModulNavigation { get; set; }
        [ForeignKey("Typ")]
        [InverseProperty("ModulAbschlussDokumentes")]
        public virtual AbschlussdokumentenTypen TypNavigation { get; set; }
        [InverseProperty("ModulAbschlussDokument")]
        public virtual ICollection<StudentKursAbschlussDokumente> StudentKursAbschlussDokumentes { get; set; }
    }
}
