/*
 * Tracks a TeilnehmerDokumente entry for a StudentKur, with a required status and type, optional
 * upload and edit dates, and free text Bemerkung and Value. Any number of
 * TeilnehmerDokumenteUpload rows hold the file contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilnehmerDokumente")]
public partial class TeilnehmerDokumente
{
    [Key]
    public int TeilnehmerDokumenteId { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    public string? Bemerkung { get; set; }

    /// <summary>
    /// StatusId and TypId are non-nullable ints, so each row needs an existing
    /// TeilnehmerDokumenteStatus and TeilnehmerDokumenteTyp.
    /// </summary>
    public int StatusId { get; set; }

    public int TypId { get; set; }

    public DateTime? UploadDatum { get; set; }

    public DateTime? BearbeitungsDatum { get; set; }

    public string? Value { get; set; }

    [ForeignKey("StatusId")]
    [InverseProperty("TeilnehmerDokumentes")]
    public virtual TeilnehmerDokumenteStatus Status { get; set; } = null!;

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("TeilnehmerDokumentes")]
    public virtual StudentKur StudentKur { get; set; } = null!;

    [ForeignKey("TypId")]
    [InverseProperty("TeilnehmerDokumentes")]
    public virtual TeilnehmerDokumenteTyp Typ { get; set; } = null!;

    /// <summary>
    /// The collection starts empty on a new object. Uploads added here and saved with it are
    /// inserted with this row's key filled in.
    /// </summary>
    [InverseProperty("TeilnehmerDokumente")]
    public virtual ICollection<TeilnehmerDokumenteUpload> TeilnehmerDokumenteUploads { get; set; } = new List<TeilnehmerDokumenteUpload>();
}
