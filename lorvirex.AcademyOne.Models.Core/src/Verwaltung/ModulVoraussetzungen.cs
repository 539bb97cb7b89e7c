/*
 * Maps a ModulVoraussetzungen row that ties a Modul to a second module id, and optionally to a
 * seminar id and a detail id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulVoraussetzungen")]
public partial class ModulVoraussetzungen
{
    [Key]
    public Guid ModulVoraussetzungsId { get; set; }

    public Guid ModulId { get; set; }

    /// <summary>
    /// No navigation is declared for this id, so here it is a plain Guid column and not a
    /// relationship.
    /// </summary>
    public Guid ModulIdReference { get; set; }

    public int? SeminarId { get; set; }
    
    public int? ModulLZDetailId { get; set; }
    
    [ForeignKey("ModulId")]
    [InverseProperty("ModulVoraussetzungens")]
    public virtual Modul Modul { get; set; } = null!;
}
