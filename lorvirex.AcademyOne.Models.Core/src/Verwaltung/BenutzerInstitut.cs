/*
 * EF Core join entity between Benutzer and Institut: each row is one user's membership in one
 * institute, and the permission grants in BenutzerBerechtigung hang off this row rather than off
 * the user directly.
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
    [Table("BenutzerInstitut")]
    [Index(nameof(Benutzer), Name = "BenutzerInstitut$BenutzerBenutzerInstitut")]
    [Index(nameof(ID), Name = "BenutzerInstitut$ID")]
    [Index(nameof(Institut), Name = "BenutzerInstitut$InstitutBenutzerInstitut")]
    public class BenutzerInstitut
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// Both foreign keys are nullable, so EF treats each relationship as optional.
        /// </summary>
        public int? Benutzer { get; set; }
        public int? Institut { get; set; }

        [ForeignKey(nameof(Benutzer))]
        [InverseProperty(nameof(Core.Verwaltung.Benutzer.BenutzerInstituts))]
        public virtual Benutzer BenutzerNavigation { get; set; }
        [ForeignKey(nameof(Institut))]
        [InverseProperty("BenutzerInstituts")]
        public virtual Institut InstitutNavigation { get; set; }
        /// <summary>
        /// Starts as an empty list, so items can be added to a new instance without a null check.
        /// </summary>
        [InverseProperty(nameof(BenutzerBerechtigung.BI))]
        public virtual ICollection<BenutzerBerechtigung> BenutzerBerechtigungs { get; set; } = new List<BenutzerBerechtigung>();
    }
}
