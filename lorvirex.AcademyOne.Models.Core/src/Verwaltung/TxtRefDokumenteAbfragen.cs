/*
 * Maps the join table between TxtDokumente and TxtDokumenteAbfragen. Its composite key of
 * DokumentID and AbfragenID lets each query be attached to a given document at most once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[PrimaryKey("DokumentID", "AbfragenID")]
[Table("TxtRefDokumenteAbfragen")]
public class TxtRefDokumenteAbfragen
{
    [Key]
    public int DokumentID { get; set; }

    [Key]
    public int AbfragenID { get; set; }

    [ForeignKey("AbfragenID")]
    [InverseProperty("TxtRefDokumenteAbfragens")]
    public virtual TxtDokumenteAbfragen Abfragen { get; set; }

    [ForeignKey("DokumentID")]
    [InverseProperty("TxtRefDokumenteAbfragens")]
    public virtual TxtDokumente Dokument { get; set; }
}
