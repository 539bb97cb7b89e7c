/*
 * Central EF Core entity for an education partner company. It holds company data, login and
 * password fields, Joborama portal settings, double opt-in state, contingent and discount
 * settings, and display options. It is the principal end of eight child collections, and five
 * optional references point to address, faculty area, contingent type, discount partner and status
 * rows. It has no behaviour of its own, so every value is read or written by code outside the
 * class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Bildungspartner")]
    public class Bildungspartner
    {
        /// <summary>
        /// The key is BPID, and child rows refer back to it through their own BPID columns.
        /// </summary>
        [Key]
        public int BPID { get; set; }
        [StringLength(255)]
        public string Firma { get; set; }
        [StringLength(255)]
        public string Firmenzusatz { get; set; }
        public string Beschreibung { get; set; }
        [StringLength(255)]
        public string Benutzername { get; set; }
        /// <summary>
        /// Passwort, JoboramaPasswort and UserPassword are three separate columns with different
        /// limits (255, 255 and 100 characters), and nothing here ties them together.
        /// </summary>
        [StringLength(255)]
        public string Passwort { get; set; }
        [StringLength(255)]
        public string Email { get; set; }
        public bool? MailSent { get; set; }
        public int? AdressID { get; set; }
        public int? FachbereichID { get; set; }
        public bool? AutoMailAzubiAktivitaetenVersenden { get; set; }
        public int? BenachrichtigungsIntervallID { get; set; }
        public bool? JoboramaAGB { get; set; }
        public bool? IsJoboramaArbeitgeber { get; set; }
        public bool? JoboramaFreigabe { get; set; }
        [StringLength(255)]
        public string JoboramaWebsite { get; set; }
        public bool? JoboramaBenachrichtigung { get; set; }
        [StringLength(255)]
        public string JoboramaPasswort { get; set; }
        /// <summary>
        /// Guid reset token paired with the expiry date below; both are nullable.
        /// </summary>
        public Guid? JoboramaPasswordResetToken { get; set; }
        /// <summary>
        /// Explicitly mapped to the datetime column type, whereas the other DateTime? properties
        /// use the provider's default mapping.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? JoboramaPasswordExpireDate { get; set; }
        public string JoboramaRechnungsEmail { get; set; }
        /// <summary>
        /// JoboramaBestaetigung, JoboramaDoubleOptIn and the two JoboramaDoubleOptIn dates form the
        /// portal's own confirmation state, separate from DoubleOptInKey and its dates further
        /// down.
        /// </summary>
        public Guid? JoboramaBestaetigung { get; set; }
        public bool? JoboramaDoubleOptIn { get; set; }
        public string JoboramaSocialLink { get; set; }
        public bool? AccountManagement { get; set; }
        public bool? RegistrierungPerJoborama { get; set; }
        public DateTime? JoboramaDoubleOptInVersandDatum { get; set; }
        public DateTime? JoboramaDoubleOptInDatum { get; set; }
        [StringLength(100)]
        public string UserPassword { get; set; }
        public bool? TalentCubeGesperrt { get; set; }
        public bool? WebemassnahmenGesperrt { get; set; }
        public bool? FreigabeKontingent { get; set; }
        public string CssBodyClass { get; set; }
        public bool? FormularPublic { get; set; }
        public bool? DoNotSynchronizeDynamics { get; set; }
        public DateTime? PraxispartnerSeit { get; set; }
        public string EMailTemplatePath { get; set; }
        public string TeilnahmeBescheinigungVorlagePath { get; set; }
        public bool? SendTeilnahmeBescheinigung { get; set; }
        public string FormularRoute { get; set; }
        public bool? KeyAccount { get; set; }
        /// <summary>
        /// Rabatt is not an amount: it is the foreign key to a Rabattpartner row, and RabattNotiz
        /// is free text beside it.
        /// </summary>
        public int? Rabatt { get; set; }
        public string RabattNotiz { get; set; }
        /// <summary>
        /// Foreign key to BildungspartnerKontingentTyp, reached through KontingentTypNavigation.
        /// </summary>
        public int? KontingentTyp { get; set; }
        public DateTime? JoboramaFreigabeMail { get; set; }
        public bool? UseOutlets { get; set; }
        /// <summary>
        /// A second opt-in key with its sent and accepted timestamps, all nullable.
        /// </summary>
        public Guid? DoubleOptInKey { get; set; }
        public DateTime? DoubleOptInDateSent { get; set; }
        public DateTime? DoubleOptInDateAccepted { get; set; }
        [StringLength(255)]
        public string Website { get; set; }
        public bool? UseBewerberDatenbank { get; set; }
        public int? StatusId { get; set; }
        public DateTime? LetztesCRMDatum { get; set; }
        public bool? UseAnmeldungMatching { get; set; }
        /// <summary>
        /// Farbe allows 20 characters and LogoUrl allows 255.
        /// </summary>
        [StringLength(20)]
        public string Farbe { get; set; }
        [StringLength(255)]
        public string LogoUrl { get; set; }

        /// <summary>
        /// All five references use nullable keys, so each is optional and a partner can be saved
        /// without them. The inverse names are strings and must match the collection names on the
        /// other types.
        /// </summary>
        [ForeignKey(nameof(AdressID))]
        [InverseProperty("Bildungspartners")]
        public virtual Adresse Adress { get; set; }
        [ForeignKey(nameof(FachbereichID))]
        [InverseProperty("Bildungspartners")]
        public virtual TemplateStudiengangBereich Fachbereich { get; set; }
        [ForeignKey(nameof(KontingentTyp))]
        [InverseProperty("Bildungspartners")]
        public virtual BildungspartnerKontingentTyp KontingentTypNavigation { get; set; }
        [ForeignKey(nameof(Rabatt))]
        [InverseProperty("Bildungspartners")]
        public virtual Rabattpartner RabattNavigation { get; set; }
        [ForeignKey(nameof(StatusId))]
        [InverseProperty("Bildungspartners")]
        public virtual BildungspartnerStatus Status { get; set; }
        /// <summary>
        /// Each collection starts empty, so a new partner can take child rows before it is saved.
        /// </summary>
        [InverseProperty(nameof(BildungspartnerAktionen.BP))]
        public virtual ICollection<BildungspartnerAktionen> BildungspartnerAktionens { get; set; } = new List<BildungspartnerAktionen>();
        /// <summary>
        /// BildungspartnerBewerberSuche and BildungspartnerDokumente have a non-nullable BPID,
        /// which makes those two relationships required, while BildungspartnerAktionen uses a
        /// nullable BPID.
        /// </summary>
        [InverseProperty(nameof(BildungspartnerBewerberSuche.BP))]
        public virtual ICollection<BildungspartnerBewerberSuche> BildungspartnerBewerberSuches { get; set; } = new List<BildungspartnerBewerberSuche>();
        [InverseProperty(nameof(BildungspartnerDokumente.BP))]
        public virtual ICollection<BildungspartnerDokumente> BildungspartnerDokumentes { get; set; } = new List<BildungspartnerDokumente>();
        [InverseProperty(nameof(BildungspartnerKontakte.BP))]
        public virtual ICollection<BildungspartnerKontakte> BildungspartnerKontaktes { get; set; } = new List<BildungspartnerKontakte>();
        [InverseProperty(nameof(BildungspartnerKontingente.BP))]
        public virtual ICollection<BildungspartnerKontingente> BildungspartnerKontingentes { get; set; } = new List<BildungspartnerKontingente>();
        [InverseProperty(nameof(BildungspartnerStudentKur.BP))]
        public virtual ICollection<BildungspartnerStudentKur> BildungspartnerStudentKurs { get; set; } = new List<BildungspartnerStudentKur>();
        [InverseProperty(nameof(BildungspartnerStudiengang.BP))]
        public virtual ICollection<BildungspartnerStudiengang> BildungspartnerStudiengangs { get; set; } = new List<BildungspartnerStudiengang>();
        [InverseProperty(nameof(StudentAktenBPBewerberMatch.BP))]
        public virtual ICollection<StudentAktenBPBewerberMatch> StudentAktenBPBewerberMatches { get; set; } = new List<StudentAktenBPBewerberMatch>();
    }
}
