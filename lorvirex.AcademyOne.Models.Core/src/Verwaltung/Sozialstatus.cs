using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// Social status of an enrolment, referenced by StudentKur.SozialID.
/// </summary>
[Table("Sozialstatus")]
public partial class Sozialstatus
{
    [Key]
    public int SozialID { get; set; }

    /// <summary>
    /// Named Sozialstatus1 because a member cannot share the class name.
    /// </summary>
    [Column("Sozialstatus")]
    public string Sozialstatus1 { get; set; }

    [InverseProperty("Sozial")]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();
}
