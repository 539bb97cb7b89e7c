/*
 * Maps the Modul table as an EF Core entity keyed by a Guid, with a required name, flags, credit
 * points, texts and twenty-three dependent collections. A module may point to a template through
 * TemplateModulID, and each template sees the modules made from it in InverseTemplateModul. It is
 * linked to ModulVersion twice: as the VersionModul of at most one ModulVersion and as the
 * StammModul of many. The constructor fills every collection with an empty list, so a new module
 * can gather dependents before it is saved.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Modul")]
    public partial class Modul
    {
        public Modul()
        {
            BildungspartnerKontaktModules = new List<BildungspartnerKontaktModule>();
            InverseTemplateModul = new List<Modul>();
            ModulAbschlussDokumentes = new List<ModulAbschlussDokumente>();
            ModulAbschlusskriteria = new List<ModulAbschlusskriterium>();
            ModulDozents = new List<ModulDozent>();
            ModulLZs = new List<ModulLZ>();
            ModulLehreinheitens = new List<ModulLehreinheiten>();
            ModulProtokolles = new List<ModulProtokolle>();
            ModulPruefungs = new List<ModulPruefung>();
            ModulSeminares = new List<ModulSeminare>();
            ModulVerantwortlichers = new List<ModulVerantwortlicher>();
            ModulVersionStammModuls = new List<ModulVersion>();
            ModulVoraussetzungens = new List<ModulVoraussetzungen>();
            ModulWissenseinheitens = new List<ModulWissenseinheiten>();
            SeminarDozModulDokumentes = new List<SeminarDozModulDokumente>();
            SeminarEinheitDetailModuls = new List<SeminarEinheitDetailModul>();
            StudentKursAbschlussDokumentes = new List<StudentKursAbschlussDokumente>();
            StudentKursModulEvaluations = new List<StudentKursModulEvaluation>();
            StudiumDokumentes = new List<StudiumDokumente>();
            StudiumLHModuls = new List<StudiumLHModul>();
            TeilnehmerModules = new List<TeilnehmerModule>();
            TemplateStudiengangModuleModuls = new List<TemplateStudiengangModule>();
            TemplateStudiengangModuleVersionModuls = new List<TemplateStudiengangModule>();
        }

        /// <summary>
        /// An unset key is Guid.Empty; by EF Core convention, a Guid key gets a generated value
        /// when the entity is added.
        /// </summary>
        [Key]
        public Guid IDModul { get; set; }
        /// <summary>
        /// Required makes the column non-nullable in the EF Core model, and DataAnnotations
        /// validation also rejects null or empty text.
        /// </summary>
        [Required]
        public string ModulName { get; set; }
        /// <summary>
        /// Null when the module has no template. Together with TemplateModul, this forms a
        /// self-reference within the Modul table.
        /// </summary>
        public Guid? TemplateModulID { get; set; }
        /// <summary>
        /// IsAktiv and IsTemplate are plain bools, so a new module starts inactive and not a
        /// template until they are set.
        /// </summary>
        public bool IsAktiv { get; set; }
        public bool IsTemplate { get; set; }
        public double? CreditPoints { get; set; }
        /// <summary>
        /// ModulCode is capped at 100 characters, which EF Core uses for the column size and
        /// validation uses as a length check.
        /// </summary>
        [StringLength(100)]
        public string ModulCode { get; set; }
        public string Beschreibung { get; set; }
        public bool? Zertifikat { get; set; }
        public bool? Lizenz { get; set; }
        public string Abschluss { get; set; }
        public string AbschlussMann { get; set; }
        public string AbschlussFrau { get; set; }
        public string ModulNameEnglisch { get; set; }
        public bool? Zeugnis { get; set; }
        public bool? ShowHinweisTextForLernziele { get; set; }
        public bool? Diplom { get; set; }
        public string BeschreibungHinweisBuchung { get; set; }
        public bool? ShowHinweisBuchung { get; set; }
        public int? Dauer { get; set; }

        /// <summary>
        /// A single reference rather than a collection: at most one ModulVersion names this module
        /// as its VersionModul, while ModulVersionStammModuls lists those that name it as
        /// StammModul.
        /// </summary>
        [InverseProperty("VersionModul")]
        public virtual ModulVersion ModulVersionVersionModul { get; set; }
        /// <summary>
        /// Loads the module whose IDModul matches TemplateModulID; it stays null when
        /// TemplateModulID is null.
        /// </summary>
        [ForeignKey("TemplateModulID")]
        [InverseProperty("InverseTemplateModul")]
        public virtual Modul TemplateModul { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<BildungspartnerKontaktModule> BildungspartnerKontaktModules { get; set; }
        /// <summary>
        /// Holds the modules whose TemplateModulID equals this module's IDModul.
        /// </summary>
        [InverseProperty("TemplateModul")]
        public virtual ICollection<Modul> InverseTemplateModul { get; set; }
        /// <summary>
        /// ModulAbschlussDokumente names its foreign key property Modul, so its navigation back
        /// here is ModulNavigation.
        /// </summary>
        [InverseProperty("ModulNavigation")]
        public virtual ICollection<ModulAbschlussDokumente> ModulAbschlussDokumentes { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulAbschlusskriterium> ModulAbschlusskriteria { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulDozent> ModulDozents { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulLZ> ModulLZs { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulLehreinheiten> ModulLehreinheitens { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulProtokolle> ModulProtokolles { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulPruefung> ModulPruefungs { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulSeminare> ModulSeminares { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulVerantwortlicher> ModulVerantwortlichers { get; set; }
        [InverseProperty("StammModul")]
        public virtual ICollection<ModulVersion> ModulVersionStammModuls { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulVoraussetzungen> ModulVoraussetzungens { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<ModulWissenseinheiten> ModulWissenseinheitens { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<SeminarDozModulDokumente> SeminarDozModulDokumentes { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<SeminarEinheitDetailModul> SeminarEinheitDetailModuls { get; set; }
        /// <summary>
        /// StudentKursAbschlussDokumente also reaches this module through a navigation named
        /// ModulNavigation.
        /// </summary>
        [InverseProperty("ModulNavigation")]
        public virtual ICollection<StudentKursAbschlussDokumente> StudentKursAbschlussDokumentes { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<StudentKursModulEvaluation> StudentKursModulEvaluations { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<StudiumDokumente> StudiumDokumentes { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<StudiumLHModul> StudiumLHModuls { get; set; }
        [InverseProperty("Modul")]
        public virtual ICollection<TeilnehmerModule> TeilnehmerModules { get; set; }
        /// <summary>
        /// Both TemplateStudiengangModule collections point at the same type, so InverseProperty
        /// ties this one to the Modul navigation; without it EF Core could not match each
        /// collection to its foreign key.
        /// </summary>
        [InverseProperty("Modul")]
        public virtual ICollection<TemplateStudiengangModule> TemplateStudiengangModuleModuls { get; set; }
        /// <summary>
        /// Holds the TemplateStudiengangModule rows that name this module as their VersionModul.
        /// </summary>
        [InverseProperty("VersionModul")]
        public virtual ICollection<TemplateStudiengangModule> TemplateStudiengangModuleVersionModuls { get; set; }
    }
}
