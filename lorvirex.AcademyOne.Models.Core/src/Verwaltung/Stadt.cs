using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// A city for the university statistics. ID is the key; StadtID is a separate column and is not
/// unique, so several rows can share it.
/// </summary>
[Table("Stadt")]
public partial class Stadt
{
    [Key]
    public int ID { get; set; }

    public int StadtID { get; set; }

    public string Stadtname { get; set; }

    public string Stadtart { get; set; }

    public int LandID { get; set; }

    public int BezirkID { get; set; }

    public string Bezirkname { get; set; }

    [ForeignKey("LandID")]
    [InverseProperty("Stadts")]
    public virtual Bundesland Land { get; set; }
}
