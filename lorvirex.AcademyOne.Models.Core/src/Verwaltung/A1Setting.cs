using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// One stored setting of A1SettingsCollection: the property name, its type's full name and the
/// value as text.
/// </summary>
[Table("A1Settings")]
public partial class A1Setting
{
    [Key]
    public int IDSetting { get; set; }

    public string SettingName { get; set; }

    public string SettingDataType { get; set; }

    public string SettingValue { get; set; }
}
