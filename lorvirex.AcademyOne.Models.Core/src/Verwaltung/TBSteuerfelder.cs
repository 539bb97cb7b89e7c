/*
 * Maps TBSteuerfelder entries, each holding query text in SQLBefehl, SQLBefehl_New and two
 * template columns, together with grouping, ordering and visibility settings. TBAbhaengigkeitBlatt
 * rows point here through Expression1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TBSteuerfelder")]
[Index("ID", Name = "TBSteuerfelder$ID")]
public partial class TBSteuerfelder
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    /// <summary>
    /// The four query columns have no length limit and only hold text; nothing in this class runs
    /// them.
    /// </summary>
    public string? SQLBefehl { get; set; }

    public string? SQLBefehl_New { get; set; }

    [StringLength(255)]
    public string? Beschreibung { get; set; }

    [StringLength(50)]
    public string? Gruppe { get; set; }

    public int? Rank { get; set; }

    public string? TemplateQuery1 { get; set; }

    public string? TemplateQuery2 { get; set; }

    public bool? Anzeigen { get; set; }

    [InverseProperty("Expression1Navigation")]
    public virtual ICollection<TBAbhaengigkeitBlatt> TBAbhaengigkeitBlatts { get; set; } = new List<TBAbhaengigkeitBlatt>();
}
