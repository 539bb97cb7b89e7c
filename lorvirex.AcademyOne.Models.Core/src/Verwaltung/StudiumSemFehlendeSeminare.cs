/*
 * Stores StudiumSemFehlendeSeminare rows as three scalar references with no navigation properties,
 * so related rows have to be found by querying with these values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudiumSemFehlendeSeminare")]
[Index("ID", Name = "StudiumSemFehlendeSeminare$ID")]
[Index("KRSEMID", Name = "StudiumSemFehlendeSeminare$KRSEMID")]
[Index("STUDID", Name = "StudiumSemFehlendeSeminare$STUDID")]
public partial class StudiumSemFehlendeSeminare
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Nullable like KursKey and KRSEMID, and it declares no relationship of its own.
    /// </summary>
    public int? STUDID { get; set; }

    [StringLength(50)]
    public string? KursKey { get; set; }

    public int? KRSEMID { get; set; }
}
