/*
 * Entity assigning a Modul to a TemplateStudiengang, keyed by its own Guid StudiengangModul rather
 * than by ModulID. It holds pricing, booking and validity settings, two separate links to Modul
 * (ModulID and VersionModulId), and optional links to ModulGruppe, Modultyp and
 * TemplateStudiengangVarianten. The same ModulID can therefore appear more than once for one
 * STUDGANGKEY, for example once per StudiengangVariante.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangModule")]
public partial class TemplateStudiengangModule
{
    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    /// <summary>
    /// ModulID is the required foreign key for the Modul navigation. It is not the key of this row.
    /// </summary>
    public Guid ModulID { get; set; }

    /// <summary>
    /// The primary key is this Guid, so code that creates a row has to supply or generate it.
    /// </summary>
    [Key]
    public Guid StudiengangModul { get; set; }

    public bool Aufbaumodul { get; set; }

    public int Ranking { get; set; }

    public bool? SeminareBuchbar { get; set; }

    /// <summary>
    /// Mapped to the SQL Server money type, which stores four decimal places.
    /// </summary>
    [Column(TypeName = "money")]
    public decimal? Modulpreis { get; set; }

    public int? ModulTypId { get; set; }

    public bool? Praxisbericht { get; set; }

    public int? MindestCP { get; set; }

    public bool? BuchbarAlsEM { get; set; }

    public bool? Gesperrt { get; set; }

    public bool? BerechnungManuell { get; set; }

    /// <summary>
    /// A Guid? with no navigation here, so no foreign key constraint comes from this class.
    /// </summary>
    public Guid? ErsatzModul { get; set; }

    public int? StudiengangVariante { get; set; }

    /// <summary>
    /// The byte array is loaded with every row, because no other mapping of this column is shown.
    /// </summary>
    public byte[]? Praxisberichtvorlage { get; set; }

    public int? Gewichtung { get; set; }

    public Guid? VersionModulId { get; set; }

    public bool? BuchbarOnlyVerwaltung { get; set; }

    public int? ModulGruppeId { get; set; }

    public bool? BuchbarAlsAM { get; set; }

    public int? MonateGueltigkeit { get; set; }

    public bool? ShowOCWhenBuchbarOnlyVerwaltung { get; set; }

    /// <summary>
    /// Capped at 255 characters.
    /// </summary>
    [StringLength(255)]
    public string? HinweisTextWhenBuchbarOnlyVerwaltung { get; set; }

    public bool? SeminareDurchbuchen { get; set; }

    /// <summary>
    /// Modul is reached through two foreign keys. The distinct InverseProperty names
    /// TemplateStudiengangModuleModuls and TemplateStudiengangModuleVersionModuls tell EF which
    /// collection on Modul belongs to which key; without them the two relationships would be
    /// ambiguous.
    /// </summary>
    [ForeignKey("ModulID")]
    [InverseProperty("TemplateStudiengangModuleModuls")]
    public virtual Modul Modul { get; set; } = null!;

    [ForeignKey("ModulGruppeId")]
    [InverseProperty("TemplateStudiengangModules")]
    public virtual ModulGruppe? ModulGruppe { get; set; }

    [ForeignKey("ModulTypId")]
    [InverseProperty("TemplateStudiengangModules")]
    public virtual Modultyp? ModulTyp { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangModules")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;

    /// <summary>
    /// Optional link to a variant through the nullable StudiengangVariante.
    /// </summary>
    [ForeignKey("StudiengangVariante")]
    [InverseProperty("TemplateStudiengangModules")]
    public virtual TemplateStudiengangVarianten? StudiengangVarianteNavigation { get; set; }

    /// <summary>
    /// Optional second Modul link, paired with TemplateStudiengangModuleVersionModuls on Modul.
    /// </summary>
    [ForeignKey("VersionModulId")]
    [InverseProperty("TemplateStudiengangModuleVersionModuls")]
    public virtual Modul? VersionModul { get; set; }
}
