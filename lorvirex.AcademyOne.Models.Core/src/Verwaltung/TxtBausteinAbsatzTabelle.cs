/*
 * Entity Framework Core mapping of the TxtBausteinAbsatzTabelle table. Each row holds sort, filter
 * and row-limit settings, flags for whether the user may change each of them, and output options.
 * Its TxtBATDok rows are reached through TxtBATDoks, whose BAT navigation points back here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtBausteinAbsatzTabelle")]
[Index("ID", Name = "TxtBausteinAbsatzTabelle$ID")]
public class TxtBausteinAbsatzTabelle
{
    [Key]
    public int ID { get; set; }

    public int? VerlaufTabelle { get; set; }

    [StringLength(255)]
    public string? Sort { get; set; }

    [StringLength(255)]
    public string? StrFilter { get; set; }

    public int? MaxRows { get; set; }

    public bool? SortUser { get; set; }

    public bool? FilterUser { get; set; }

    public bool? MaxRowsUser { get; set; }

    public byte[]? ObjFilter { get; set; }

    public bool? IstSkalar { get; set; }

    [StringLength(255)]
    public string? Funktion { get; set; }

    [StringLength(30)]
    public string? Name { get; set; }

    public int? Ausgabeformat { get; set; }

    /// <summary>
    /// EF Core pairs this collection with the BAT navigation on TxtBATDok. It starts as an empty
    /// list, so a newly built instance can take rows without a null check.
    /// </summary>
    [InverseProperty("BAT")]
    public virtual ICollection<TxtBATDok> TxtBATDoks { get; set; } = new List<TxtBATDok>();
}
