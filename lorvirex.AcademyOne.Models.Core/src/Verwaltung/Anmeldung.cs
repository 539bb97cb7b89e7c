/*
 * Maps one row of the Anmeldung table to an EF Core entity with date, fee, bank and flag columns,
 * plus four reference navigations resolved from the nullable keys Anmeldung_SemID, PartnerRabatt,
 * StudentAktenId and StudiengangVariante. Apart from the primary key ID, no column is required, so
 * readers must expect null in every field and every navigation. Each navigation names, through
 * InverseProperty, a collection called Anmeldungs on the related entity, which lets EF Core keep
 * both ends of one relationship in step.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    /// <summary>
    /// None of these indexes sets IsUnique, so duplicate values are allowed; the Name values fix
    /// the index names EF Core uses in migrations.
    /// </summary>
    [Table("Anmeldung")]
    [Index("AID", Name = "Anmeldung$AdresseAnmeldung")]
    [Index("ID", Name = "Anmeldung$ID")]
    [Index("Kontonummer", Name = "Anmeldung$Kontonummer")]
    [Index("STUDID", Name = "Anmeldung$STUDID")]
    [Index("Anmeldung_SemID", Name = "Anmeldung$Anmeldung_SemID")]
    [Index("AID", Name = "Anmeldung$AnschriftID1")]
    public class Anmeldung
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// Precision(0) keeps no fractional seconds, so sub-second parts of a DateTime are dropped
        /// when stored.
        /// </summary>
        [Precision(0)]
        public DateTime? Eintr_Dat { get; set; }
        [Precision(0)]
        public DateTime? Eintr_Zeit { get; set; }
        public int? STUDID { get; set; }
        [StringLength(10)]
        public string STUDGANGKEY { get; set; }
        [Precision(0)]
        public DateTime? Anm_Datum { get; set; }
        public float? Gebuehr_Monat { get; set; }
        public float? Gebuehr { get; set; }
        public int? Gebuehr_Option { get; set; }
        [StringLength(50)]
        public string Kontoinhaber { get; set; }
        [StringLength(50)]
        public string Bank { get; set; }
        public int? BLZ { get; set; }
        [StringLength(50)]
        public string Kontonummer { get; set; }
        public bool? Lerngruppe { get; set; }
        public bool? Student { get; set; }
        public string Bemerkung { get; set; }
        public bool? Online_K { get; set; }
        public int? AID { get; set; }
        public int? Anmeldung_SemID { get; set; }
        public bool? Online { get; set; }
        public bool? SozRabatt { get; set; }
        public bool? ErwRaten { get; set; }
        public float? Kurs2Rabatt { get; set; }
        public int? ZahlformID { get; set; }
        [StringLength(50)]
        public string IBAN { get; set; }
        [StringLength(50)]
        public string BIC { get; set; }
        public bool? Freigabe { get; set; }
        public bool? HasAusbildungsbetrieb { get; set; }
        public double? Skonto { get; set; }
        public int? StudiengangVariante { get; set; }
        public int? PartnerRabatt { get; set; }
        public bool? IstBezahlt { get; set; }
        public bool? FreundRabatt { get; set; }
        public int? StudentAktenId { get; set; }

        /// <summary>
        /// Anmeldung_SemID is the foreign key; when it is null this row has no seminar and the
        /// navigation stays null.
        /// </summary>
        [ForeignKey("Anmeldung_SemID")]
        [InverseProperty("Anmeldungs")]
        public virtual Anmeldung_Seminar Anmeldung_Sem { get; set; }
        [ForeignKey("PartnerRabatt")]
        [InverseProperty("Anmeldungs")]
        public virtual Rabattpartner PartnerRabattNavigation { get; set; }
        [ForeignKey("StudentAktenId")]
        [InverseProperty("Anmeldungs")]
        public virtual StudentAkten StudentAkten { get; set; }
        [ForeignKey("StudiengangVariante")]
        [InverseProperty("Anmeldungs")]
        public virtual TemplateStudiengangVarianten StudiengangVarianteNavigation { get; set; }
    }
}
