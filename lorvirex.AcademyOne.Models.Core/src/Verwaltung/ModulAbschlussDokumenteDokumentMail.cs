/*
 * Maps the ModulAbschlussDokumenteDokumentMail table, which stores EMailDokument and EMailText as
 * byte arrays and an EMailBetreff of up to 255 characters. Its key is also the foreign key to
 * ModulAbschlussDokumente, so each parent has at most one mail row.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("ModulAbschlussDokumenteDokumentMail")]
    public partial class ModulAbschlussDokumenteDokumentMail
    {
        [Key]
        public int IdModulabschlussDokument { get; set; }
        public byte[] EMailDokument { get; set; }
        [StringLength(255)]
        public string EMailBetreff { get; set; }
        /// <summary>
        /// EMailText is stored as bytes rather than a string, so callers must convert it
        /// themselves.
        /// </summary>
        public byte[] EMailText { get; set; }

        [ForeignKey("IdModulabschlussDokument")]
        [InverseProperty("ModulAbschlussDokumenteDokumentMail")]
        public virtual ModulAbschlussDokumente IdModulabschlussDokumentNavigation { get; set; }
    }
}
