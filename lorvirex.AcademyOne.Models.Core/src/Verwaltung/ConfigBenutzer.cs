/*
 * Keeps configuration text of any length per group number and user number. Neither number is
 * declared as a foreign key in this class, so no navigation is loaded for them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ConfigBenutzer")]
[Index("ID", Name = "ConfigBenutzer$ID")]
public partial class ConfigBenutzer
{
    [Key]
    public int ID { get; set; }

    public int? ConfigGruppe { get; set; }

    public int? Benutzer { get; set; }

    public string? Konfiguration { get; set; }
}
