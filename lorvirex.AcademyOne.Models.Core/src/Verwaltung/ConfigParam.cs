/*
 * Defines an indexed parameter name that both ConfigPrinter and Config rows reference.
 * InverseProperty pairs each collection with its dependent's navigation, and those names differ:
 * ConfigParamNavigation on ConfigPrinter and ConfParamNavigation on Config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ConfigParam")]
[Index("ConfParam", Name = "ConfigParam$ConfigParamConfParam")]
[Index("ID", Name = "ConfigParam$ID")]
public partial class ConfigParam
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string? ConfParam { get; set; }

    [InverseProperty("ConfigParamNavigation")]
    public virtual ICollection<ConfigPrinter> ConfigPrinters { get; set; } = new List<ConfigPrinter>();

    [InverseProperty("ConfParamNavigation")]
    public virtual ICollection<Config> Configs { get; set; } = new List<Config>();
}
