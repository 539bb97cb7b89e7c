using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// Room locations. Nothing else in the model refers to this table.
/// </summary>
[Table("SeminarRaumStandort")]
public partial class SeminarRaumStandort
{
    [Key]
    public int ID { get; set; }
}
