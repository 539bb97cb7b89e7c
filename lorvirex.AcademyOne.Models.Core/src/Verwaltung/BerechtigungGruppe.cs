/*
 * Lookup entity that names a group of permissions. Each Berechtigungen row points at its group
 * through Berechtigungen.Gruppe, and Berechtigungens is the reverse side of that link.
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
    [Table("BerechtigungGruppe")]
    [Index(nameof(Gruppe), Name = "BerechtigungGruppe$ID")]
    [Index(nameof(ID), Name = "BerechtigungGruppe$ID1")]
    public class BerechtigungGruppe
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// The mapping caps the group name at 50 characters.
        /// </summary>
        [StringLength(50)]
        public string Gruppe { get; set; }

        [InverseProperty(nameof(Berechtigungen.GruppeNavigation))]
        public virtual ICollection<Berechtigungen> Berechtigungens { get; set; } = new List<Berechtigungen>();
    }
}
