/*
 * Holds one dated submission record for a StudiumLZ: delivery, receipt, correction and return
 * dates, the submission type, survey data, attempt number and topic. Several rows may point at the
 * same StudiumLZ, since its index is not unique, and each row can carry a list of Revision entries
 * that refer back to it as Dokument.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// ID is already the key; this index additionally enforces uniqueness under its own name.
/// </summary>
[Table("StudiumLZDatum")]
[Index("ID", Name = "StudiumLZDatum$ID", IsUnique = true)]
[Index("StudiumLZID", Name = "StudiumLZDatum$StudiumLZID")]
[Index("StudiumLZID", Name = "StudiumLZDatum$StudiumLZStudiumLZDatum")]
public class StudiumLZDatum
{
    [Key]
    public int ID { get; set; }

    public int? StudiumLZID { get; set; }

    [Precision(0)]
    public DateTime? AbgabeDat { get; set; }

    [Precision(0)]
    public DateTime? EingangDat { get; set; }

    [Precision(0)]
    public DateTime? KorrekturDat { get; set; }

    [Precision(0)]
    public DateTime? ZurueckDat { get; set; }

    public bool? EtikettDruck { get; set; }

    public DateTime? EinreichungDatum { get; set; }

    /// <summary>
    /// One non-Unicode character, used as the foreign key into EinreichungArt.
    /// </summary>
    [StringLength(1)]
    [Unicode(false)]
    public string? EinreichungTyp { get; set; }

    public int? SurveyId { get; set; }

    public int? VoterId { get; set; }

    public int? Versuch { get; set; }

    public string? Titel { get; set; }

    public string? Thema { get; set; }

    public bool? Lernblitz { get; set; }

    [StringLength(100)]
    public string? LernblitzKey { get; set; }

    public bool? HasAusbilderCheck { get; set; }

    [InverseProperty("Dokument")]
    public virtual ICollection<Revision> Revisions { get; set; } = new List<Revision>();

    [ForeignKey("EinreichungTyp")]
    [InverseProperty("StudiumLZData")]
    public virtual EinreichungArt? EinreichungTypNavigation { get; set; }

    [ForeignKey("StudiumLZID")]
    [InverseProperty("StudiumLZData")]
    public virtual StudiumLZ? StudiumLZ { get; set; }
}
