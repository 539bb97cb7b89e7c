/*
 * Maps one scheduled unit in SeminarEinheit: dates, place, capacity, staff roles, remarks, status
 * flags, web links and price. Its foreign-key ints pair with navigations to SeminarDoz, Seminar,
 * Institut, SeminarOrt and SeminarForm. Through SeminarEinheitReferenzId a unit may also point to
 * another unit in the same table. Details, rooms, course filters, student bookings and invitations
 * hang off the unit as collections, which EF Core fills from their own foreign keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    /// <summary>
    /// InstitutID, DozentID and OrtID each get two indexes under different names, and each Name
    /// given becomes its own database index.
    /// </summary>
    [Table("SeminarEinheit")]
    [Index("DozentID", Name = "SeminarEinheit$DozentID")]
    [Index("InstitutID", Name = "SeminarEinheit$InstitutID")]
    [Index("InstitutID", Name = "SeminarEinheit$InstitutSeminarEinheit")]
    [Index("OrtID", Name = "SeminarEinheit$OrtID")]
    [Index("SemEinheitID", Name = "SeminarEinheit$SemID")]
    [Index("DozentID", Name = "SeminarEinheit$SeminarDozSeminarEinheit")]
    [Index("OrtID", Name = "SeminarEinheit$SeminarOrtSeminarEinheit")]
    public class SeminarEinheit
    {
        /// <summary>
        /// Sets every collection to an empty list, so code can add children to a new unit before
        /// saving without a null check.
        /// </summary>
        public SeminarEinheit()
        {
            InverseSeminarEinheitReferenz = new List<SeminarEinheit>();
            KursrichtlinieSems = new List<KursrichtlinieSem>();
            SeminarDozEinladungs = new List<SeminarDozEinladung>();
            SeminarEinheitDetails = new List<SeminarEinheitDetail>();
            SeminarEinheitKursFilters = new List<SeminarEinheitKursFilter>();
            SeminarEinheitRaeumes = new List<SeminarEinheitRaeume>();
            StudentSeminarReservierungs = new List<StudentSeminarReservierung>();
            StudentSeminars = new List<StudentSeminar>();
        }

        [Key]
        public int SemEinheitID { get; set; }
        public int? OrtID { get; set; }
        public int? DozentID { get; set; }
        /// <summary>
        /// Precision(0) keeps only whole seconds for this date at the database, and the same holds
        /// for the other Precision(0) dates.
        /// </summary>
        [Precision(0)]
        public DateTime? DatumVon { get; set; } = null;
        [Precision(0)]
        public DateTime? DatumBis { get; set; } = null;
        public int? MaxTeilnehmer { get; set; }
        [Precision(0)]
        public DateTime? VorabInfo { get; set; }
        [Precision(0)]
        public DateTime? Einladung { get; set; }
        public string? BemerkungIntern { get; set; }
        public string? Bemerkung { get; set; }
        public bool? BemerkungZeigen { get; set; }
        public int? InstitutID { get; set; }
        public int? Status { get; set; }
        public bool? StatusManuell { get; set; }
        public bool? OrtBestaetigt { get; set; }
        public bool? TerminBestaetigt { get; set; }
        public int? Sachbearbeiter { get; set; }
        public bool? Pruefungseinheit { get; set; }
        public bool? PruefungVoll { get; set; }
        public bool? SemExtern { get; set; }
        public bool? A1Web { get; set; }
        public bool? DatumBestaetigt { get; set; }
        public bool? CateringOK { get; set; }
        public int? Caterer { get; set; }
        /// <summary>
        /// SeminarTitel is the only string marked Required here. It maps to a non-null column, so
        /// saving a unit with a null title fails at the database.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string SeminarTitel { get; set; } = null!;
        public string? Beschreibung { get; set; }
        public bool? HasBeschreibung { get; set; }
        /// <summary>
        /// Notizfeld and SeminarInhalte hold raw bytes. NotizfeldText is a separate text column
        /// beside them.
        /// </summary>
        public byte[]? Notizfeld { get; set; }
        public int? IDSeminarTemplate { get; set; }
        /// <summary>
        /// Webinar is the only non-nullable bool on the unit and defaults to false. The other flags
        /// are bool? and may be left null.
        /// </summary>
        public bool Webinar { get; set; } = false;
        public int? SeminarLeiterID { get; set; }
        public int? SeminarBetreuerID { get; set; }
        public int? SeminarFormID { get; set; } = null;
        public int? SeminarEinheitReferenzId { get; set; }
        [StringLength(500)]
        public string? Url { get; set; }
        [StringLength(500)]
        public string? UrlAufzeichnung { get; set; }
        public bool? Alumni { get; set; }
        public bool? IsPublishWebsite { get; set; }
        public int? Restplaetze { get; set; }
        /// <summary>
        /// money maps Preis to the SQL Server money type, which keeps four decimal places.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? Preis { get; set; }
        public string? BeschreibungExtern { get; set; }
        public bool? Evaluation { get; set; }
        public bool? TeilnahmeEintragenDozent { get; set; }
        public byte[]? SeminarInhalte { get; set; }
        public string? NotizfeldText { get; set; }
        public int? ZoomDozentId { get; set; }
        public bool? AutoEinladung { get; set; }
        public bool? IsAbgesagt { get; set; }

        /// <summary>
        /// Four navigations point to SeminarDoz: Dozent, SeminarBetreuer, SeminarLeiter and
        /// ZoomDozent. Each InverseProperty names its own collection on SeminarDoz, which EF Core
        /// needs to tell the four relationships apart.
        /// </summary>
        [ForeignKey(nameof(DozentID))]
        [InverseProperty("SeminarEinheitDozents")]
        public virtual SeminarDoz? Dozent { get; set; }
        [ForeignKey(nameof(IDSeminarTemplate))]
        [InverseProperty(nameof(Seminar.SeminarEinheits))]
        public virtual Seminar? IDSeminarTemplateNavigation { get; set; }
        [ForeignKey(nameof(InstitutID))]
        [InverseProperty("SeminarEinheits")]
        public virtual Institut? Institut { get; set; }
        [ForeignKey(nameof(OrtID))]
        [InverseProperty("SeminarEinheits")]
        public virtual SeminarOrt? Ort { get; set; }
        [ForeignKey(nameof(SeminarBetreuerID))]
        [InverseProperty("SeminarEinheitSeminarBetreuers")]
        public virtual SeminarDoz? SeminarBetreuer { get; set; }
        /// <summary>
        /// This is a self-reference. If unit 7 has SeminarEinheitReferenzId 3, unit 7 appears in
        /// unit 3's InverseSeminarEinheitReferenz, and null means no referenced unit.
        /// </summary>
        [ForeignKey(nameof(SeminarEinheitReferenzId))]
        [InverseProperty("InverseSeminarEinheitReferenz")]
        public virtual SeminarEinheit? SeminarEinheitReferenz { get; set; }
        [ForeignKey(nameof(SeminarFormID))]
        [InverseProperty("SeminarEinheits")]
        public virtual SeminarForm? SeminarForm { get; set; } = null;
        [ForeignKey(nameof(SeminarLeiterID))]
        [InverseProperty("SeminarEinheitSeminarLeiters")]
        public virtual SeminarDoz? SeminarLeiter { get; set; }
        [ForeignKey(nameof(ZoomDozentId))]
        [InverseProperty("SeminarEinheitZoomDozents")]
        public virtual SeminarDoz? ZoomDozent { get; set; }
        [InverseProperty(nameof(SeminarEinheit.SeminarEinheitReferenz))]
        public virtual ICollection<SeminarEinheit>? InverseSeminarEinheitReferenz { get; set; }
        [InverseProperty("SeminarEinheitNavigation")]
        public virtual ICollection<KursrichtlinieSem>? KursrichtlinieSems { get; set; }
        [InverseProperty("SemEinheit")]
        public virtual ICollection<SeminarDozEinladung>? SeminarDozEinladungs { get; set; }
        /// <summary>
        /// SeminarEinheitDetail names its back-navigation SE, so this inverse string must match
        /// that property name or EF Core fails while building the model.
        /// </summary>
        [InverseProperty("SE")]
        public virtual ICollection<SeminarEinheitDetail>? SeminarEinheitDetails { get; set; }
        [InverseProperty("SeminarEinheit")]
        public virtual ICollection<SeminarEinheitKursFilter>? SeminarEinheitKursFilters { get; set; }
        [InverseProperty("SeminarEinheit")]
        public virtual ICollection<SeminarEinheitRaeume>? SeminarEinheitRaeumes { get; set; }
        [InverseProperty("SeminarEinheit")]
        public virtual ICollection<StudentSeminarReservierung> StudentSeminarReservierungs { get; set; }
        [InverseProperty("SeminarEinheitNavigation")]
        public virtual ICollection<StudentSeminar>? StudentSeminars { get; set; }
    }
}
