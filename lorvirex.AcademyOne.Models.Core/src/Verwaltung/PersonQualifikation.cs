/*
 * Maps a PersonQualifikation row that pairs a nullable PID with a nullable QID, with no
 * navigations and an index on each column.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("PersonQualifikation")]
[Index("ID", Name = "PersonQualifikation$ID")]
[Index("PID", Name = "PersonQualifikation$PID")]
[Index("QID", Name = "PersonQualifikation$QID")]
public partial class PersonQualifikation
{
    [Key]
    public int ID { get; set; }

    public int? PID { get; set; }

    public int? QID { get; set; }
}
