/*
 * Maps TxtDokumenteVorlage, a one-to-one extension of TxtDokumente whose ID is both primary key
 * and foreign key, holding the template document as bytes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtDokumenteVorlage")]
public class TxtDokumenteVorlage
{
    [Key]
    public int ID { get; set; }

    public byte[]? DokumentVorlage { get; set; }

    [ForeignKey("ID")]
    [InverseProperty("TxtDokumenteVorlage")]
    public virtual TxtDokumente IDNavigation { get; set; }
}
