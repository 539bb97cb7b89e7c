/*
 * Stand-alone list of group names of up to 50 characters, keyed by TBSFGroupID. Its Gruppe has the
 * same length as TBSteuerfelder.Gruppe, but no link between them is declared.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TBSteuerfeldGroup")]
[Index("TBSFGroupID", Name = "TBSteuerfeldGroup$TBSFGroupID")]
public partial class TBSteuerfeldGroup
{
    [Key]
    public int TBSFGroupID { get; set; }

    [StringLength(50)]
    public string? Gruppe { get; set; }
}
