/*
 * Maps a row of the StudentKursAbschlussDokumente table through Entity Framework Core: a document
 * record attached to one student course enrollment. The record is tied to StudentKur by the
 * required STUDID and KURSKEY pair. Nullable foreign keys can also link it to a type, an origin, a
 * module completion document, a module and a StudiumLZ entry. The stored bytes sit in a separate
 * StudentKursAbschlussDokumenteDokument row that shares this record's key, and archive rows
 * collect in StudentKursAbschlussDokumenteArchivs.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursAbschlussDokumente")]
public partial class StudentKursAbschlussDokumente
{
    [Key]
    public int StudentKursAbschlussDokumenteId { get; set; }

    /// <summary>
    /// STUDID and KURSKEY together form the composite foreign key named on the StudentKur
    /// navigation. Both are non-null, so every document belongs to exactly one enrollment.
    /// </summary>
    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; }

    /// <summary>
    /// Nullable foreign key to AbschlussdokumentenTypen through TypNavigation. A null value leaves
    /// the document without a type.
    /// </summary>
    public int? Typ { get; set; }

    [StringLength(500)]
    public string Name { get; set; }

    public DateTime? Druckdatum { get; set; }

    public string Bemerkung { get; set; }

    public bool? Validiert { get; set; }

    public string Protokoll { get; set; }

    public int? StudiumLzId { get; set; }

    public int? ModulAbschlussDokumentId { get; set; }

    /// <summary>
    /// Guid foreign key to Modul through ModulNavigation, unlike the int keys used for the other
    /// references in this class.
    /// </summary>
    public Guid? Modul { get; set; }

    /// <summary>
    /// Nullable foreign key to AbschlussDokumentHerkunft through HerkunftNavigation.
    /// </summary>
    public int? Herkunft { get; set; }

    public DateTime? Lernzieldatum { get; set; }

    public bool? Bestanden { get; set; }

    [StringLength(255)]
    public string Sachbearbeiter { get; set; }

    public DateTime? BearbeitungDatum { get; set; }

    public bool? OCFreigeschaltet { get; set; }

    public int? VersandTypId { get; set; }

    [ForeignKey("Herkunft")]
    [InverseProperty("StudentKursAbschlussDokumentes")]
    public virtual AbschlussDokumentHerkunft HerkunftNavigation { get; set; }

    [ForeignKey("ModulAbschlussDokumentId")]
    [InverseProperty("StudentKursAbschlussDokumentes")]
    public virtual ModulAbschlussDokumente ModulAbschlussDokument { get; set; }

    [ForeignKey("Modul")]
    [InverseProperty("StudentKursAbschlussDokumentes")]
    public virtual Modul ModulNavigation { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudentKursAbschlussDokumentes")]
    public virtual StudentKur StudentKur { get; set; }

    /// <summary>
    /// There is no ForeignKey attribute on this side. The dependent
    /// StudentKursAbschlussDokumenteDokument holds the key and uses this entity's id as its own
    /// primary key, so at most one content row exists per document.
    /// </summary>
    [InverseProperty("StudentKursAbschlussDokumente")]
    public virtual StudentKursAbschlussDokumenteDokument StudentKursAbschlussDokumenteDokument { get; set; }

    [ForeignKey("StudiumLzId")]
    [InverseProperty("StudentKursAbschlussDokumentes")]
    public virtual StudiumLZ StudiumLz { get; set; }

    [ForeignKey("Typ")]
    [InverseProperty("StudentKursAbschlussDokumentes")]
    public virtual AbschlussdokumentenTypen TypNavigation { get; set; }

    /// <summary>
    /// Starts as an empty list, so archive entries can be added to a new entity without a null
    /// check.
    /// </summary>
    [InverseProperty("StudentKursAbschlussDokument")]
    public virtual ICollection<StudentKursAbschlussDokumenteArchiv> StudentKursAbschlussDokumenteArchivs { get; set; } = new List<StudentKursAbschlussDokumenteArchiv>();
}
