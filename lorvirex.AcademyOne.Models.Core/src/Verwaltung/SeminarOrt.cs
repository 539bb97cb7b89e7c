/*
 * Maps a venue row with its address, an optional country link and three nullable flags, so an
 * unset Aktuell or PruefungsOrt is neither true nor false. The seminars, details, units, unit
 * details and documents whose Ort navigation points here are exposed as collections that EF Core
 * fills on loading or including. With nullable annotations off, every string column may hold null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// A seminar venue. The key is SemOrtID; Seminar, SeminarEinheit, SeminarDetail and
/// SeminarEinheitDetail refer to it through their OrtID column.
/// </summary>
[Table("SeminarOrt")]
public partial class SeminarOrt
{
    [Key]
    public int SemOrtID { get; set; }

    public string Name { get; set; }

    public string NameExtern { get; set; }

    public string Strasse { get; set; }

    public string PLZ { get; set; }

    public string Ort { get; set; }

    public int? Land { get; set; }

    public bool? Aktuell { get; set; }

    public bool? PruefungsOrt { get; set; }

    public string DateiPfadWegbeschreibung { get; set; }

    /// <summary>
    /// Land holds the key of a Laender row; when it is null, LandNavigation stays empty.
    /// </summary>
    [ForeignKey("Land")]
    [InverseProperty("SeminarOrts")]
    public virtual Laender LandNavigation { get; set; }

    /// <summary>
    /// Each collection starts as an empty list, so rows can be added to a new venue without a null
    /// check. InverseProperty pairs each collection with the Ort navigation of the other type.
    /// </summary>
    [InverseProperty("Ort")]
    public virtual ICollection<Seminar> Seminars { get; set; } = new List<Seminar>();

    [InverseProperty("Ort")]
    public virtual ICollection<SeminarDetail> SeminarDetails { get; set; } = new List<SeminarDetail>();

    [InverseProperty("Ort")]
    public virtual ICollection<SeminarEinheit> SeminarEinheits { get; set; } = new List<SeminarEinheit>();

    [InverseProperty("Ort")]
    public virtual ICollection<SeminarEinheitDetail> SeminarEinheitDetails { get; set; } = new List<SeminarEinheitDetail>();

    [InverseProperty("Ort")]
    public virtual ICollection<SeminarOrtDokumente> SeminarOrtDokumentes { get; set; } = new List<SeminarOrtDokumente>();
}
