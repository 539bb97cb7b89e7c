/*
 * Maps the StudentAkten table. Each row belongs to one Student through STUDID and to one
 * TemplateStudiengang through STUDGANGKEY, and may point to an optional variant and an optional
 * withdrawal-reason row. It owns collections of dependent rows plus at most one
 * StudentAktenBewerbung. Relationships are set up by attributes alone, each InverseProperty naming
 * the matching property on the other entity.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAkten")]
public class StudentAkten
{
    [Key]
    public int StudentAkteId { get; set; }

    /// <summary>
    /// A non-nullable int foreign key for STUD, so the relationship is required and a row cannot be
    /// saved without the id of an existing Student.
    /// </summary>
    public int STUDID { get; set; }

    /// <summary>
    /// A required string foreign key of at most 6 characters referencing TemplateStudiengang; the
    /// NOT NULL column rejects null, and the value must equal an existing TemplateStudiengang key.
    /// </summary>
    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; }

    public int? VarianteId { get; set; }

    public bool AkteIsChecked { get; set; }

    public DateTime? WunschStartDatum { get; set; }

    public bool? IsVertragRuecktritt { get; set; }

    public bool? IsOnlineAnmeldung { get; set; }

    public DateTime? Eingangsdatum { get; set; }

    public string Bemerkung { get; set; }

    [StringLength(255)]
    public string Standort { get; set; }

    public DateTime? FreigabeDatum { get; set; }

    public int? Fortschritt { get; set; }

    /// <summary>
    /// The store type is fixed as datetime, unlike the other DateTime properties here, which use
    /// the provider's default type; the type name goes to the database as written.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? Bearbeitungsdatum { get; set; }

    [StringLength(255)]
    public string Benutzer { get; set; }

    public bool? IsHidden { get; set; }

    public int? Vertriebsmitarbeiter { get; set; }

    public bool? IsHiddenForStatistik { get; set; }

    public DateTime? VertragStartDatum { get; set; }

    [StringLength(20)]
    public string VertragKlasse { get; set; }

    public bool? IsBewerbung { get; set; }

    public bool? IsOnlineAnmeldungBildungspartner { get; set; }

    public DateTime? IndividuellesStartDatum { get; set; }

    public int? VertragRuecktrittGrundId { get; set; }

    public string VertragRuecktrittGrundBemerkung { get; set; }

    // navigation properties:

    [InverseProperty(nameof(Anmeldung.StudentAkten))]
    public virtual ICollection<Anmeldung> Anmeldungs { get; set; } = new List<Anmeldung>();

    /// <summary>
    /// The = null! initializer only silences the nullable warning: on a new instance STUD stays
    /// null until it is assigned or EF Core loads or fixes up the related Student.
    /// </summary>
    [ForeignKey(nameof(STUDID))]
    [InverseProperty(nameof(Student.StudentAktens))]
    public virtual Student STUD { get; set; } = null!;

    [ForeignKey(nameof(STUDGANGKEY))]
    [InverseProperty(nameof(TemplateStudiengang.StudentAktens))]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;

    [InverseProperty(nameof(StudentAktenAktionen.StudentAkte))]
    public virtual ICollection<StudentAktenAktionen> StudentAktenAktionens { get; set; } = new List<StudentAktenAktionen>();

    /// <summary>
    /// A single reference rather than a collection, because StudentAktenBewerbung uses
    /// StudentAkteId as both key and foreign key; each StudentAkten row therefore has at most one,
    /// sharing its id.
    /// </summary>
    [InverseProperty(nameof(StudentAktenBewerbung.StudentAkte))]
    public virtual StudentAktenBewerbung? StudentAktenBewerbung { get; set; }

    [InverseProperty(nameof(StudentAktenBPBewerberMatch.StudentAkte))]
    public virtual ICollection<StudentAktenBPBewerberMatch> StudentAktenBPBewerberMatches { get; set; } = new List<StudentAktenBPBewerberMatch>();

    [InverseProperty(nameof(StudentAktenBPKontaktBewerberMatch.StudentAkte))]
    public virtual ICollection<StudentAktenBPKontaktBewerberMatch> StudentAktenBPKontaktBewerberMatches { get; set; } = new List<StudentAktenBPKontaktBewerberMatch>();

    [InverseProperty(nameof(StudentAktenBemerkung.StudentAkte))]
    public virtual ICollection<StudentAktenBemerkung> StudentAktenBemerkungs { get; set; } = new List<StudentAktenBemerkung>();

    [InverseProperty(nameof(StudentAktenFortschrittGruppe.StudentAkten))]
    public virtual ICollection<StudentAktenFortschrittGruppe> StudentAktenFortschrittGruppes { get; set; } = new List<StudentAktenFortschrittGruppe>();

    [InverseProperty(nameof(StudentAktenProtokoll.StudentAkten))]
    public virtual ICollection<StudentAktenProtokoll> StudentAktenProtokolls { get; set; } = new List<StudentAktenProtokoll>();

    [InverseProperty(nameof(StudentKur.StudentAkten))]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();

    [InverseProperty(nameof(StudentVoraussetzungen.StudentAkte))]
    public virtual ICollection<StudentVoraussetzungen> StudentVoraussetzungens { get; set; } = new List<StudentVoraussetzungen>();

    /// <summary>
    /// VarianteId and VertragRuecktrittGrundId are nullable, so both relationships are optional and
    /// their navigations may be null.
    /// </summary>
    [ForeignKey(nameof(VarianteId))]
    [InverseProperty(nameof(TemplateStudiengangVarianten.StudentAktens))]
    public virtual TemplateStudiengangVarianten? Variante { get; set; }

    [ForeignKey(nameof(VertragRuecktrittGrundId))]
    [InverseProperty(nameof(StudentAktenVertragRuecktrittGruende.StudentAktens))]
    public virtual StudentAktenVertragRuecktrittGruende? VertragRuecktrittGrund { get; set; }
}
