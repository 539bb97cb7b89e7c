/*
 * Maps a discount partner that belongs to one Institut and has a code, a type and value, an
 * optional validity window and an optional hint text. Child tables link the partner to faculty
 * areas, course start dates and study programmes. Anmeldung, Bildungspartner and StudentKur rows
 * refer back to it. Every collection starts as an empty list, so children can be added to a new
 * partner before it is saved.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Rabattpartner")]
[Index("Institut", Name = "Rabattpartner$FK1_Rabattpartner_Institut")]
public partial class Rabattpartner
{
    [Key]
    public int ID { get; set; }

    public int Institut { get; set; }

    [StringLength(80)]
    public string Name { get; set; } = null!;

    [StringLength(255)]
    public string Beschreibung { get; set; } = null!;

    public bool? Aktuell { get; set; }

    public bool? Kundenrabatt { get; set; }

    public string? Rabattcode { get; set; }

    public int? Rabatttyp { get; set; }

    /// <summary>
    /// decimal(18, 2) keeps two decimal places, for example 12.50.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal? Rabattwert { get; set; }

    /// <summary>
    /// Either bound may be null, and this class does not check that GueltigVon comes before
    /// GueltigBis.
    /// </summary>
    public DateTime? GueltigVon { get; set; }

    public DateTime? GueltigBis { get; set; }
    
    public bool? ShowHinweis { get; set; }

    public string? HinweisText { get; set; }
    
    [InverseProperty("PartnerRabattNavigation")]
    public virtual ICollection<Anmeldung> Anmeldungs { get; set; } = new List<Anmeldung>();

    [InverseProperty("RabattNavigation")]
    public virtual ICollection<Bildungspartner> Bildungspartners { get; set; } = new List<Bildungspartner>();

    [ForeignKey("Institut")]
    [InverseProperty("Rabattpartners")]
    public virtual Institut InstitutNavigation { get; set; } = null!;

    [InverseProperty("Rabatt")]
    public virtual ICollection<RabattpartnerFachbereiche> RabattpartnerFachbereiches { get; set; } = new List<RabattpartnerFachbereiche>();

    [InverseProperty("Rabatt")]
    public virtual ICollection<RabattpartnerKursstart> RabattpartnerKursstarts { get; set; } = new List<RabattpartnerKursstart>();

    [InverseProperty("Rabatt")]
    public virtual ICollection<RabattpartnerStudiengaenge> RabattpartnerStudiengaenges { get; set; } = new List<RabattpartnerStudiengaenge>();
    
    [InverseProperty("RabattPartnerNavigation")]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();
}
