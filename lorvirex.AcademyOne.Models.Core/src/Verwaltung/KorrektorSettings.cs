/*
 * Maps one settings row per Korrektor. The key KorrektorID is also the foreign key to Benutzer, so
 * each Benutzer has at most one Kapazitaet value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Index("KorrektorID", Name = "KorrektorSettings$FK_SettingsKorrektorID_Benutzer")]
public partial class KorrektorSetting
{
    [Key]
    public int KorrektorID { get; set; }

    public double Kapazitaet { get; set; }

    [ForeignKey("KorrektorID")]
    [InverseProperty("KorrektorSetting")]
    public virtual Benutzer Korrektor { get; set; } = null!;
}
