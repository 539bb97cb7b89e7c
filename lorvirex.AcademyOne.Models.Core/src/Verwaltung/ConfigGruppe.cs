/*
 * Names a configuration group, and its Config rows point back to it through GruppeNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ConfigGruppe")]
[Index("ID", Name = "ConfigGruppe$ID")]
public partial class ConfigGruppe
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Named ConfigGruppe1 because a member may not share its class's name. The Column attribute
    /// keeps the column name ConfigGruppe.
    /// </summary>
    [Column("ConfigGruppe")]
    [StringLength(50)]
    public string? ConfigGruppe1 { get; set; }

    [StringLength(255)]
    public string? Beschreibung { get; set; }

    [InverseProperty("GruppeNavigation")]
    public virtual ICollection<Config> Configs { get; set; } = new List<Config>();
}
