/*
 * Rows tie an enrolment, via the composite STUDID plus KURSKEY key, to a one-character Status,
 * with an optional start time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// One entry of an enrolment's status history: the status and when it began.
/// </summary>
[Table("StatusVerlauf")]
public partial class StatusVerlauf
{
    /// <summary>
    /// The database does not generate this key, so the caller must set ID before saving a new row.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int ID { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; }

    [StringLength(1)]
    public string StatusID { get; set; }

    public DateTime? Beginn { get; set; }

    [ForeignKey("StatusID")]
    [InverseProperty("StatusVerlaufs")]
    public virtual Status Status { get; set; }

    /// <summary>
    /// EF pairs these properties with StudentKur's key columns in this order, so swapping them
    /// breaks the mapping.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StatusVerlaufs")]
    public virtual StudentKur StudentKur { get; set; }
}
