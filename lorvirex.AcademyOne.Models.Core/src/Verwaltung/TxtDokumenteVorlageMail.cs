/*
 * Maps TxtDokumenteVorlageMail, a one-to-one extension of TxtDokumente that shares its ID as key
 * and foreign key, holding an e-mail template as bytes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtDokumenteVorlageMail")]
public class TxtDokumenteVorlageMail
{
    [Key]
    public int ID { get; set; }

    public byte[]? EMailVorlage { get; set; }

    [ForeignKey("ID")]
    [InverseProperty("TxtDokumenteVorlageMail")]
    public virtual TxtDokumente IDNavigation { get; set; }
}
