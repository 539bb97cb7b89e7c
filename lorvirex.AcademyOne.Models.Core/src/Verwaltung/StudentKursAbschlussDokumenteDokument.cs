/*
 * Holds the binary content of a StudentKursAbschlussDokumente row in its own table. The parent's
 * id serves as both primary key and foreign key, and the unique index on that column allows one
 * content row per document. Because the bytes live here, the parent entity can be loaded without
 * them.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursAbschlussDokumenteDokument")]
[Index("StudentKursAbschlussDokumenteId", Name = "UQ__StudentK__B8D9E9D5EC735A85", IsUnique = true)]
public partial class StudentKursAbschlussDokumenteDokument
{
    [Key]
    public int StudentKursAbschlussDokumenteId { get; set; }

    /// <summary>
    /// Required makes the column non-nullable, but an empty byte array is still accepted.
    /// </summary>
    [Required]
    public byte[] Dokument { get; set; }

    [ForeignKey("StudentKursAbschlussDokumenteId")]
    [InverseProperty("StudentKursAbschlussDokumenteDokument")]
    public virtual StudentKursAbschlussDokumente StudentKursAbschlussDokumente { get; set; }
}
