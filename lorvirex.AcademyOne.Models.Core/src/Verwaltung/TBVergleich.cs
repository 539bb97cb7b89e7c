/*
 * Maps comparison entries, each with a display Text and an Operator string of up to 50 characters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TBVergleich")]
[Index("ID", Name = "TBVergleich$ID")]
[Index("Operator", Name = "TBVergleich$TBVergleichOperator")]
public partial class TBVergleich
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string? Text { get; set; }

    [StringLength(50)]
    public string? Operator { get; set; }

    /// <summary>
    /// Pairs with TBAbhaengigkeitBlatt.OperatorNavigation, which is keyed on this class's ID, not
    /// on the Operator string above.
    /// </summary>
    [InverseProperty("OperatorNavigation")]
    public virtual ICollection<TBAbhaengigkeitBlatt> TBAbhaengigkeitBlatts { get; set; } = new List<TBAbhaengigkeitBlatt>();
}
