/*
 * Subject area with a required name of up to 255 characters, referenced by three link tables:
 * KorrektorThemenBereiche, LHThemenBereiche and ModulWissenseinheiten.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ThemenBereiche")]
public class ThemenBereiche
{
    [Key]
    public int ThemenID { get; set; }

    [Required]
    [StringLength(255)]
    public string Bezeichnung { get; set; }

    [InverseProperty("Themen")]
    public virtual ICollection<KorrektorThemenBereiche> KorrektorThemenBereiches { get; set; } = new List<KorrektorThemenBereiche>();

    [InverseProperty("Themen")]
    public virtual ICollection<LHThemenBereiche> LHThemenBereiches { get; set; } = new List<LHThemenBereiche>();

    /// <summary>
    /// Unlike the two collections above, the inverse navigation here is named Thema, not Themen.
    /// </summary>
    [InverseProperty("Thema")]
    public virtual ICollection<ModulWissenseinheiten> ModulWissenseinheitens { get; set; } = new List<ModulWissenseinheiten>();
}
