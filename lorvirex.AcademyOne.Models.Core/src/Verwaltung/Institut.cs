/*
 * Maps the Institut table, one row per institute. Each row holds folder and template paths, mail
 * settings, a postal address, invoice details and flags, plus collections of the rows in other
 * tables that point back to it. The scalar properties are plain columns. Entity Framework Core
 * fills each collection from the related table's foreign key, which is named in the matching
 * InverseProperty. The class declares four named, non-unique indexes for lookups by key, by name
 * and by the two Etiketten IDs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Institut")]
[Index("EtikettenInfoID", Name = "Institut$EtikettenInfoID")]
[Index("EtikettenMarkeID", Name = "Institut$EtikettenMarkeID")]
[Index("INSTITUTID", Name = "Institut$INSTITUTID")]
[Index("Institut1", Name = "Institut$InstitutInstitut")]
public partial class Institut
{
    [Key]
    public int INSTITUTID { get; set; }

    /// <summary>
    /// C# forbids a member with the same name as its enclosing type, so the property is called
    /// Institut1; the Column attribute keeps it mapped to the Institut column.
    /// </summary>
    [Column("Institut")]
    [StringLength(80)]
    public string Institut1 { get; set; } = null!;

    /// <summary>
    /// Non-nullable strings initialised with null! map to NOT NULL columns, so each must be given a
    /// value before the entity is saved. The null! only silences the compiler and supplies no
    /// value.
    /// </summary>
    [StringLength(20)]
    public string InstKurz { get; set; } = null!;

    [StringLength(255)]
    public string CRMRootFolder { get; set; } = null!;

    [StringLength(30)]
    public string InstitutTitel { get; set; } = null!;

    [StringLength(255)]
    public string CRMDefaultFilePath { get; set; } = null!;

    [StringLength(255)]
    public string SVRootFolder { get; set; } = null!;

    [StringLength(50)]
    public string DocRootFolder { get; set; } = null!;

    [StringLength(255)]
    public string DocRootVorlage { get; set; } = null!;

    [StringLength(255)]
    public string ProtokollFolder { get; set; } = null!;

    [StringLength(255)]
    public string? NavURL_Loesch { get; set; }

    /// <summary>
    /// These nullable IDs have no navigation property here. They are stored and indexed as plain
    /// numbers, and Entity Framework Core loads no related row for them.
    /// </summary>
    public int? EtikettenInfoID { get; set; }

    public int? EtikettenMarkeID { get; set; }

    [StringLength(255)]
    public string? EtikettenDocVorlage { get; set; }

    /// <summary>
    /// Nullable flags have three states, so code that reads them has to treat null separately from
    /// false.
    /// </summary>
    public bool? NewsletterFunktion { get; set; }

    [StringLength(255)]
    public string? NewsletterConString { get; set; }

    [StringLength(255)]
    public string? OnlineLehrmaterialRootFolder { get; set; }

    [StringLength(50)]
    public string? SMTPServer { get; set; }

    public int? SMTPPort { get; set; }

    public int? PLZ { get; set; }

    [StringLength(255)]
    public string? Strasse { get; set; }

    [StringLength(100)]
    public string? Ort { get; set; }

    [StringLength(100)]
    public string? Land { get; set; }

    [StringLength(255)]
    public string? Anschreiben { get; set; }

    [StringLength(255)]
    public string? AltAnschreiben { get; set; }

    /// <summary>
    /// Precision(0) stores the value without fractional seconds, so 10:15:30.4 is saved as
    /// 10:15:30.
    /// </summary>
    [Precision(0)]
    public DateTime? AltDatum { get; set; }

    [StringLength(255)]
    public string? LBAnschreiben { get; set; }

    public bool? ShowGebuehrOnlineZugang { get; set; }

    [StringLength(255)]
    public string DocRootVorlagePDF { get; set; } = null!;

    [StringLength(255)]
    public string MSPickUpDirectory { get; set; } = null!;

    public bool? UseMSPickUp { get; set; }

    [StringLength(255)]
    public string? EmailTemplateFile { get; set; }

    public bool? UseSeminarOrtAttachments { get; set; }

    public string? LZDokumentDeckblattFile { get; set; }

    public bool IsDefaultInstitut { get; set; }

    public bool UseModules { get; set; }

    public string? WebtestbaseURL { get; set; }

    /// <summary>
    /// Gläubiger-ID (für SEPA-Lastschrifteinzug erforderlich)
    /// </summary>
    [StringLength(100)]
    public string? GlaeubigerId { get; set; }

    /// <summary>
    /// Umsatzsteuer-ID (USt-IdNr.)
    /// </summary>
    [StringLength(100)]
    public string? UmsatzsteuerId { get; set; }

    /// <summary>
    /// E-Mail Adresse der Rechnungsstelle (PARAM-R E-Mail)
    /// </summary>
    [StringLength(255)]
    public string? RechnungEMail { get; set; }

    /// <summary>
    /// Telefonnummer des Instituts für die Anzeige auf Rechnungen (PARAM-R Teldurchwahl)
    /// </summary>
    [StringLength(255)]
    public string? RechnungTelefon { get; set; }

    /// <summary>
    /// Each InverseProperty names, as a string, the navigation on the other entity that holds this
    /// institute's key. Renaming that navigation means changing the string here too; note
    /// IDInstitutNavigation and Institut below.
    /// </summary>
    [InverseProperty("InstitutNavigation")]
    public virtual ICollection<BenutzerInstitut> BenutzerInstituts { get; set; } = new List<BenutzerInstitut>();

    [InverseProperty("InstitutNavigation")]
    public virtual ICollection<Benutzer> Benutzers { get; set; } = new List<Benutzer>();

    [InverseProperty("InstitutNavigation")]
    public virtual ICollection<InstitutBank> InstitutBanks { get; set; } = new List<InstitutBank>();

    [InverseProperty("IDInstitutNavigation")]
    public virtual ICollection<InstitutConnection> InstitutConnections { get; set; } = new List<InstitutConnection>();

    [InverseProperty("Institut")]
    public virtual ICollection<InstitutRechnungskrei> InstitutRechnungskreis { get; set; } = new List<InstitutRechnungskrei>();

    [InverseProperty("InstitutNavigation")]
    public virtual ICollection<InstitutTxtDokumententyp> InstitutTxtDokumententyps { get; set; } = new List<InstitutTxtDokumententyp>();

    [InverseProperty("InstitutNavigation")]
    public virtual ICollection<Rabatthoehe> Rabatthoehes { get; set; } = new List<Rabatthoehe>();

    [InverseProperty("InstitutNavigation")]
    public virtual ICollection<Rabattpartner> Rabattpartners { get; set; } = new List<Rabattpartner>();

    [InverseProperty("Institut")]
    public virtual ICollection<SeminarEinheit> SeminarEinheits { get; set; } = new List<SeminarEinheit>();

    [InverseProperty("InstitutNavigation")]
    public virtual ICollection<Seminar> Seminars { get; set; } = new List<Seminar>();
}
