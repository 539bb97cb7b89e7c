/*
 * Catalogue entity for a single permission, which may be placed in a BerechtigungGruppe. User
 * grants in BenutzerBerechtigung refer to it by its integer key id.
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
    [Table("Berechtigungen")]
    [Index(nameof(Gruppe), Name = "Berechtigungen$BerechtigungGruppeBerechtigungen")]
    [Index(nameof(Berechtigung), Name = "Berechtigungen$BerechtigungenBerechtigung")]
    [Index(nameof(id), Name = "Berechtigungen$id")]
    public class Berechtigungen
    {
        [Key]
        public int id { get; set; }
        /// <summary>
        /// This string is descriptive data, not the link target: BenutzerBerechtigung.Berechtigung
        /// is an int foreign key that matches id.
        /// </summary>
        [StringLength(50)]
        public string Berechtigung { get; set; }
        public string Beschreibung { get; set; }
        /// <summary>
        /// Nullable, so a permission may exist without a group.
        /// </summary>
        public int? Gruppe { get; set; }
        [StringLength(50)]
        public string Name { get; set; }
        public bool? CanDelete { get; set; }

        [ForeignKey(nameof(Gruppe))]
        [InverseProperty(nameof(BerechtigungGruppe.Berechtigungens))]
        public virtual BerechtigungGruppe GruppeNavigation { get; set; }
        /// <summary>
        /// Reverse side of BenutzerBerechtigung.BerechtigungNavigation, and empty on new instances.
        /// </summary>
        [InverseProperty(nameof(BenutzerBerechtigung.BerechtigungNavigation))]
        public virtual ICollection<BenutzerBerechtigung> BenutzerBerechtigungs { get; set; } = new List<BenutzerBerechtigung>();
    }
}
