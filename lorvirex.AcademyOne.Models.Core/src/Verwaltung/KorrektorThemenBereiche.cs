/*
 * Maps the join table between Benutzer, as Korrektor, and ThemenBereiche. The composite key on
 * KorrektorID and ThemenID lets each pairing exist once, and each side lists its rows in a
 * KorrektorThemenBereiches collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[PrimaryKey("KorrektorID", "ThemenID")]
[Table("KorrektorThemenBereiche")]
[Index("ThemenID", Name = "KorrektorThemenBereiche$FK_KorrektorThemenID_ThemenBereiche")]
[Index("KorrektorID", Name = "KorrektorThemenBereiche$FK_ThemenBereicheKorrektorID_Benutzer")]
public partial class KorrektorThemenBereiche
{
    /// <summary>
    /// Each part of the composite key is also a required foreign key.
    /// </summary>
    [Key]
    public int KorrektorID { get; set; }

    [Key]
    public int ThemenID { get; set; }

    [ForeignKey("KorrektorID")]
    [InverseProperty("KorrektorThemenBereiches")]
    public virtual Benutzer Korrektor { get; set; } = null!;

    [ForeignKey("ThemenID")]
    [InverseProperty("KorrektorThemenBereiches")]
    public virtual ThemenBereiche Themen { get; set; } = null!;
}
