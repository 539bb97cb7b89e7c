/*
 * Maps the ModulAbschlussDokumenteDokument table, which stores a required byte array for a
 * ModulAbschlussDokumente row. Its key is also the foreign key to that row, so each parent has at
 * most one document, and the unique index on the same column states that rule again.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("ModulAbschlussDokumenteDokument")]
    [Index("IdModulabschlussDokument", Name = "UQ__ModulAbs__F5EDCF59ADCE207B", IsUnique = true)]
    public partial class ModulAbschlussDokumenteDokument
    {
        [Key]
        public int IdModulabschlussDokument { get; set; }
        [Required]
        public byte[] Dokument { get; set; }

        [ForeignKey("IdModulabschlussDokument")]
        [InverseProperty("ModulAbschlussDokumenteDokument")]
        public virtual ModulAbschlussDokumente IdModulabschlussDokumentNavigation { get; set; }
    }
}
