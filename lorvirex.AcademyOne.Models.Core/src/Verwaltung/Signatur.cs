using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// Only the key is known here. Nothing else in the model refers to this table.
/// </summary>
[Table("Signatur")]
public partial class Signatur
{
    [Key]
    public int ID { get; set; }
}
