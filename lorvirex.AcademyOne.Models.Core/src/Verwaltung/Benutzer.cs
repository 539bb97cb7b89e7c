/*
 * Maps the Benutzer table to an EF Core entity with name, contact, role-flag and settings columns,
 * and links it to institutes, work times, actions, BetreuerKur, Revision and other rows through
 * navigations the constructor starts as empty lists. Permission checks build on each other:
 * CheckBerechtigung asks GetBerechtigungen for the permission rows of the first BenutzerInstitut
 * and weighs them together with the Superadmin flag. Both methods read BenutzerInstituts and its
 * BenutzerBerechtigungs, so unless lazy loading is active, callers must load those before
 * checking.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Benutzer")]
    [Index("Benutzername", Name = "Benutzer$BenutzerBenutzername")]
    [Index("id", Name = "Benutzer$id")]
    public class Benutzer
    {

        public Benutzer()
        {
            Arbeitszeitens = new List<Arbeitszeiten>();
            BenutzerAktionens = new List<BenutzerAktionen>();
            BenutzerInstituts = new List<BenutzerInstitut>();
            BetreuerKurs = new List<BetreuerKur>();
            BetreuerStudgangs = new List<BetreuerStudgang>();
            KorrektorThemenBereiches = new List<KorrektorThemenBereiche>();
            Revisions = new List<Revision>();
            TemplateStudiengangBildungspartnerAnsprechpartners = new List<TemplateStudiengangBildungspartnerAnsprechpartner>();
        }

        [Key]
        public int id { get; set; }
        [StringLength(100)]
        public string Benutzername { get; set; }
        [StringLength(50)]
        public string SVDomain { get; set; }
        [StringLength(100)]
        public string Email { get; set; }
        [StringLength(4)]
        public string Anrede { get; set; }
        [StringLength(50)]
        public string Vorname { get; set; }
        [StringLength(50)]
        public string Nachname { get; set; }
        [StringLength(50)]
        public string Telefon { get; set; }
        public bool? Betreuer { get; set; }
        public int? Institut { get; set; }
        [StringLength(50)]
        public string Bild { get; set; }
        public int? Ressort { get; set; }
        public bool? Seminarsachbearbeiter { get; set; }
        public bool? Superadmin { get; set; }
        public string Profilbeschreibung { get; set; }
        [Required]
        [StringLength(24)]
        public string Kennwort { get; set; }
        public bool? Korrektor { get; set; }
        public bool? Aktiv { get; set; }
        public byte[] BenutzerEinstellungen { get; set; }
        public byte[] ImageData { get; set; }

        [ForeignKey("Institut")]
        [InverseProperty("Benutzers")]
        public virtual Institut InstitutNavigation { get; set; }
        [InverseProperty("Korrektor")]
        public virtual KorrektorSetting KorrektorSetting { get; set; }
        [ForeignKey("Ressort")]
        [InverseProperty("Benutzers")]
        public virtual lst_Ressort RessortNavigation { get; set; }
        [InverseProperty("Benutzer")]
        public virtual ICollection<Arbeitszeiten> Arbeitszeitens { get; set; }
        [InverseProperty("Benutzer")]
        public virtual ICollection<BenutzerAktionen> BenutzerAktionens { get; set; }
        [InverseProperty("BenutzerNavigation")]
        public virtual ICollection<BenutzerInstitut> BenutzerInstituts { get; set; }
        [InverseProperty("Betreuer")]
        public virtual ICollection<BetreuerKur> BetreuerKurs { get; set; }
        [InverseProperty("Betreuer")]
        public virtual ICollection<BetreuerStudgang> BetreuerStudgangs { get; set; }
        [InverseProperty("Korrektor")]
        public virtual ICollection<KorrektorThemenBereiche> KorrektorThemenBereiches { get; set; }
        [InverseProperty("Korrektor")]
        public virtual ICollection<Revision> Revisions { get; set; }
        [InverseProperty("Ansprechpartner")]
        public virtual ICollection<TemplateStudiengangBildungspartnerAnsprechpartner> TemplateStudiengangBildungspartnerAnsprechpartners { get; set; }

        /// <summary>
        /// Grants access whatever the mode if Superadmin is true or any row holds AcademyOneAdmin;
        /// otherwise only the row matching recht decides, through its HasRecht(modus), and with no
        /// such row the result is false.
        /// </summary>
        public bool CheckBerechtigung(Berechtigung recht, AccessMode modus)
        {
            var recthsListe = GetBerechtigungen();

            // The enum is cast to int? to compare with the nullable Berechtigung column; if
            // several rows carry the same right, only the first one is checked.
            var r = recthsListe != null && recthsListe.Any() ? recthsListe.FirstOrDefault(z => z.Berechtigung == (int?)recht) : null;

            // Example: Superadmin null and a single AcademyOneAdmin row give true even when recht
            // is absent; Superadmin false with a null list falls through to false.
            if ((Superadmin.HasValue && Superadmin.Value) || (recthsListe != null && recthsListe.Any(z => z.Berechtigung == (int?)Berechtigung.AcademyOneAdmin)))
                return true;

            return r != null && r.HasRecht(modus);
        }

        /// <summary>
        /// Reads only the first BenutzerInstitut in collection order, so permissions of further
        /// institutes are ignored; rows with a null Berechtigung are dropped.
        /// </summary>
        public List<BenutzerBerechtigung> GetBerechtigungen()
        {
            if (this.BenutzerInstituts != null && this.BenutzerInstituts.Any() && this.BenutzerInstituts.First().BenutzerBerechtigungs != null)
                return this.BenutzerInstituts.First().BenutzerBerechtigungs.Where(k => k.Berechtigung.HasValue).ToList();

            // Returns null, not an empty list, when no institute or permission rows are present;
            // with the constructor's empty BenutzerInstituts this holds until EF Core fills it,
            // leaving CheckBerechtigung to Superadmin alone.
            return null;
        }
    }
}
