/*
 * Maps the Seminar table for Entity Framework Core through data annotations: scalar columns, named
 * indexes, and references to SeminarDoz, Institut, SeminarOrt, SeminarForm and to another Seminar.
 * Nullable foreign keys make each of those references optional. The collections are the inverse
 * sides of relationships whose foreign keys sit on the other entities. Each InverseProperty names
 * the navigation on the other side, so EF Core pairs the two ends explicitly instead of inferring
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Seminar")]
[Index("DozentID", Name = "Seminar$DozentID")]
[Index("Institut", Name = "Seminar$InstitutSeminar")]
[Index("OrtID", Name = "Seminar$OrtID")]
[Index("SemID", Name = "Seminar$SemID")]
[Index("DozentID", Name = "Seminar$SeminarDozSeminar")]
[Index("OrtID", Name = "Seminar$SeminarOrtSeminar")]
public partial class Seminar
{
    /// <summary>
    /// With no other configuration here, EF Core treats an int key as database-generated, so a new
    /// instance keeps 0 until SaveChanges assigns the value.
    /// </summary>
    [Key]
    public int SemID { get; set; }

    public int? OrtID { get; set; }

    public int? DozentID { get; set; }

    /// <summary>
    /// Nullable bools in this class have three states; a filter such as Aktuell == true leaves out
    /// rows where the column is null.
    /// </summary>
    public bool? Aktuell { get; set; }

    public int? Dauer { get; set; }

    public bool? Pruefung { get; set; }

    public int? Institut { get; set; }

    public int? MaxTeilnehmer { get; set; }

    public bool? SemExtern { get; set; }

    public bool? BemerkungZeigen { get; set; }

    public string? Bemerkung { get; set; }

    /// <summary>
    /// Required and StringLength(255) give a NOT NULL column with a length limit and let validation
    /// reject null or longer titles. The null! initializer only silences the compiler, so a new
    /// Seminar has no title until one is set.
    /// </summary>
    [Required]
    [StringLength(255)]
    public string SeminarTitel { get; set; } = null!;

    public string? Beschreibung { get; set; }

    public bool? HasBeschreibung { get; set; }

    /// <summary>
    /// Webinar and IsModulVisible are non-nullable, so their columns are NOT NULL and new instances
    /// start as false.
    /// </summary>
    public bool Webinar { get; set; }

    public bool IsModulVisible { get; set; }

    public int? ModulSeminarTemplateID { get; set; }

    public int? SeminarformID { get; set; }

    [StringLength(500)]
    public string? Url { get; set; }

    public bool? Alumni { get; set; }

    public int? Restplaetze { get; set; }

    /// <summary>
    /// Stored as SQL Server money, which keeps four decimal places; null means no price is stored.
    /// </summary>
    [Column(TypeName = "money")]
    public decimal? Preis { get; set; }

    public string? BeschreibungExtern { get; set; }

    public byte[]? SeminarInhalte { get; set; }

    public byte[]? Notizfeld { get; set; }

    public string? BeschreibungWebseite { get; set; }

    public string? NotizfeldText { get; set; }

    /// <summary>
    /// ZoomDozentId and SeminarLeiterId have no navigation or ForeignKey attribute in this class.
    /// </summary>
    public int? ZoomDozentId { get; set; }

    public bool? AutoEinladung { get; set; }

    public bool? VerlaufsplanGesperrt { get; set; }

    public bool? NurUnterlagenBuchenGesperrt { get; set; }

    public int? SeminarLeiterId { get; set; }

    [ForeignKey("DozentID")]
    [InverseProperty("Seminars")]
    public virtual SeminarDoz? Dozent { get; set; }

    /// <summary>
    /// The scalar Institut already holds the foreign key, so the navigation to the Institut entity
    /// carries a different name, and ForeignKey joins the two.
    /// </summary>
    [ForeignKey("Institut")]
    [InverseProperty("Seminars")]
    public virtual Institut? InstitutNavigation { get; set; }

    /// <summary>
    /// Self-reference: other Seminar rows whose ModulSeminarTemplateID equals this SemID appear
    /// here, and ModulSeminarTemplate below is their side of that link.
    /// </summary>
    [InverseProperty("ModulSeminarTemplate")]
    public virtual ICollection<Seminar> InverseModulSeminarTemplate { get; set; } = new List<Seminar>();

    [ForeignKey("ModulSeminarTemplateID")]
    [InverseProperty("InverseModulSeminarTemplate")]
    public virtual Seminar? ModulSeminarTemplate { get; set; }

    [ForeignKey("OrtID")]
    [InverseProperty("Seminars")]
    public virtual SeminarOrt? Ort { get; set; }

    [ForeignKey("SeminarformID")]
    [InverseProperty("Seminars")]
    public virtual SeminarForm? Seminarform { get; set; }

    [InverseProperty("SeminarTemplate")]
    public virtual ICollection<KursrichtlinieSem> KursrichtlinieSems { get; set; } = new List<KursrichtlinieSem>();

    [InverseProperty("SeminarTemplate")]
    public virtual ICollection<ModulLZDetail> ModulLZDetails { get; set; } = new List<ModulLZDetail>();

    [InverseProperty("TemplateSeminar")]
    public virtual ICollection<ModulSeminare> ModulSeminares { get; set; } = new List<ModulSeminare>();

    [InverseProperty("Seminar")]
    public virtual ICollection<SeminarDetail> SeminarDetails { get; set; } = new List<SeminarDetail>();

    [InverseProperty("Seminar")]
    public virtual ICollection<SeminarDozEinladungPotenziell> SeminarDozEinladungPotenziells { get; set; } = new List<SeminarDozEinladungPotenziell>();

    [InverseProperty("IDSeminarTemplateNavigation")]
    public virtual ICollection<SeminarEinheit> SeminarEinheits { get; set; } = new List<SeminarEinheit>();

    [InverseProperty("Sem")]
    public virtual ICollection<SeminarSkript> SeminarSkripts { get; set; } = new List<SeminarSkript>();

    [InverseProperty("SeminarTemplate")]
    public virtual ICollection<SeminarTemplateRaeume> SeminarTemplateRaeumes { get; set; } = new List<SeminarTemplateRaeume>();

    [InverseProperty("SeminarTemplate")]
    public virtual ICollection<StudiumSem> StudiumSems { get; set; } = new List<StudiumSem>();

    [InverseProperty("SeminarNavigation")]
    public virtual ICollection<templ_SeminarStudgang> templ_SeminarStudgangs { get; set; } = new List<templ_SeminarStudgang>();
}
