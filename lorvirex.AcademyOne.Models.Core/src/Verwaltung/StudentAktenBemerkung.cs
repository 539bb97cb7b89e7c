/*
 * Maps StudentAktenBemerkung rows. Each belongs to one StudentAkten through the required
 * StudentAkteId. It can carry one StudentAktenBemerkungUpload keyed by the same id, plus any
 * number of StudentAktenBemerkungWeitereUpload rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenBemerkung")]
public class StudentAktenBemerkung
{
    [Key]
    public int StudentAktenBemerkungId { get; set; }

    public int StudentAkteId { get; set; }

    public DateTime Eintragdatum { get; set; }

    [StringLength(255)]
    public string Sachbearbeiter { get; set; }

    public string Bemerkung { get; set; }

    /// <summary>
    /// BemerkungTyp is a plain int with no navigation; this class gives it no relationship or
    /// range.
    /// </summary>
    public int BemerkungTyp { get; set; }

    // navigation properties:

    [ForeignKey(nameof(StudentAkteId))]
    [InverseProperty(nameof(StudentAkten.StudentAktenBemerkungs))]
    public virtual StudentAkten StudentAkte { get; set; } = null!;

    /// <summary>
    /// A single optional reference: the upload's key is this row's id, so there is at most one.
    /// </summary>
    [InverseProperty(nameof(StudentAktenBemerkungUpload.StudentAktenBemerkung))]
    public virtual StudentAktenBemerkungUpload? StudentAktenBemerkungUpload { get; set; }

    [InverseProperty(nameof(StudentAktenBemerkungWeitereUpload.StudentAktenBemerkung))]
    public virtual ICollection<StudentAktenBemerkungWeitereUpload> StudentAktenBemerkungWeitereUploads { get; set; } = new List<StudentAktenBemerkungWeitereUpload>();
}
