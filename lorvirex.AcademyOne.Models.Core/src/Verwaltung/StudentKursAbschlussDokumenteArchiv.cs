/*
 * Maps an archive row for a StudentKursAbschlussDokumente record: document bytes with a required
 * Datum, a Sachbearbeiter string and a nullable VersandTypId. Many archive rows can point at the
 * same document through StudentKursAbschlussDokumentId.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursAbschlussDokumenteArchiv")]
public partial class StudentKursAbschlussDokumenteArchiv
{
    [Key]
    public int StudentKursAbschlussDokumenteArchivId { get; set; }

    public int StudentKursAbschlussDokumentId { get; set; }

    public DateTime Datum { get; set; }

    [StringLength(255)]
    public string Sachbearbeiter { get; set; }

    /// <summary>
    /// Dokument carries no Required attribute here, so an archive row can be saved with null bytes.
    /// </summary>
    public byte[] Dokument { get; set; }

    public int? VersandTypId { get; set; }

    [ForeignKey("StudentKursAbschlussDokumentId")]
    [InverseProperty("StudentKursAbschlussDokumenteArchivs")]
    public virtual StudentKursAbschlussDokumente StudentKursAbschlussDokument { get; set; }
}
