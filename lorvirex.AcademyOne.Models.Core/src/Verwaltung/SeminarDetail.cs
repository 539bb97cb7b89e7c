/*
 * Maps SeminarDetail rows, which hang off a Seminar through the optional SeminarID and carry their
 * own Dozent, Ort, Lernzielform, day, times and title. The collections are the inverse ends of
 * references from ModulLZDetail, SeminarDozEinladungPotenziell and SeminarEinheitDetail, which
 * point at a detail as SeminarTemplateDetail, WorkshopTemplate or TemplateSeminarDetail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("SeminarDetail")]
[Index("DozentID", Name = "SeminarDetail$DozentID")]
[Index("OrtID", Name = "SeminarDetail$OrtID")]
[Index("SeminarID", Name = "SeminarDetail$SemEinheitID")]
[Index("SDID", Name = "SeminarDetail$SemPlanID")]
[Index("DozentID", Name = "SeminarDetail$SeminarDozSeminarDetail")]
[Index("OrtID", Name = "SeminarDetail$SeminarOrtSeminarDetail")]
[Index("SeminarID", Name = "SeminarDetail$SeminarSeminarDetail")]
public partial class SeminarDetail
{
    [Key]
    public int SDID { get; set; }

    public int? SeminarID { get; set; }

    public int? DozentID { get; set; }

    public int? OrtID { get; set; }

    public int? Tag { get; set; }

    /// <summary>
    /// Precision(0) stores Beginn and Ende to whole seconds, so fractional seconds set in code do
    /// not survive a round trip. The class does not compare the two values.
    /// </summary>
    [Precision(0)]
    public DateTime? Beginn { get; set; }

    [Precision(0)]
    public DateTime? Ende { get; set; }

    [StringLength(255)]
    public string? Bemerkungen { get; set; }

    public string? Inhalt { get; set; }

    public bool? Aktuell { get; set; }

    /// <summary>
    /// Unlike most columns here, Titel is NOT NULL; null! only quiets the compiler, so callers must
    /// set it before saving.
    /// </summary>
    [Required]
    [StringLength(255)]
    public string Titel { get; set; } = null!;

    public int? LernzielformId { get; set; }

    [ForeignKey("DozentID")]
    [InverseProperty("SeminarDetails")]
    public virtual SeminarDoz? Dozent { get; set; }

    [ForeignKey("LernzielformId")]
    [InverseProperty("SeminarDetails")]
    public virtual LZForm? Lernzielform { get; set; }

    [ForeignKey("OrtID")]
    [InverseProperty("SeminarDetails")]
    public virtual SeminarOrt? Ort { get; set; }

    /// <summary>
    /// SeminarID is nullable, so a detail can exist without a Seminar. By EF Core's default for
    /// optional relationships, deleting a tracked Seminar clears this key on tracked details
    /// instead of deleting them.
    /// </summary>
    [ForeignKey("SeminarID")]
    [InverseProperty("SeminarDetails")]
    public virtual Seminar? Seminar { get; set; }

    [InverseProperty("SeminarTemplateDetail")]
    public virtual ICollection<ModulLZDetail> ModulLZDetails { get; set; } = new List<ModulLZDetail>();

    [InverseProperty("WorkshopTemplate")]
    public virtual ICollection<SeminarDozEinladungPotenziell> SeminarDozEinladungPotenziells { get; set; } = new List<SeminarDozEinladungPotenziell>();

    [InverseProperty("TemplateSeminarDetail")]
    public virtual ICollection<SeminarEinheitDetail> SeminarEinheitDetails { get; set; } = new List<SeminarEinheitDetail>();
}
