/*
 * Stores one configuration value of up to 50 characters. Gruppe optionally links it to a
 * ConfigGruppe and ConfParam optionally links it to a ConfigParam. Both keys are nullable, so
 * either navigation may be null, and the indexes cover both keys and ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Config")]
[Index("Gruppe", Name = "Config$FKConfigGruppe")]
[Index("ConfParam", Name = "Config$FKConfigParam")]
[Index("ID", Name = "Config$ID")]
public partial class Config
{
    [Key]
    public int ID { get; set; }

    public int? Gruppe { get; set; }

    public int? ConfParam { get; set; }

    [StringLength(50)]
    public string? Value { get; set; }

    [StringLength(255)]
    public string? Beschreibung { get; set; }

    public int? Institut { get; set; }

    [ForeignKey("ConfParam")]
    [InverseProperty("Configs")]
    public virtual ConfigParam? ConfParamNavigation { get; set; }

    [ForeignKey("Gruppe")]
    [InverseProperty("Configs")]
    public virtual ConfigGruppe? GruppeNavigation { get; set; }
}
