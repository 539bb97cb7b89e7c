/*
 * EF Core entity for lst_TxtOperator pairing a Text and an Operator string, each up to 50
 * characters, with the TxtRefBlatt rows linked via OperatorNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_TxtOperator")]
[Index("ID", Name = "lst_TxtOperator$ID")]
[Index("Operator", Name = "lst_TxtOperator$TBVergleichOperator")]
public partial class lst_TxtOperator
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string Text { get; set; }

    /// <summary>
    /// Indexed non-uniquely, so two rows may share an operator.
    /// </summary>
    [StringLength(50)]
    public string Operator { get; set; }

    [InverseProperty("OperatorNavigation")]
    public virtual ICollection<TxtRefBlatt> TxtRefBlatts { get; set; } = new List<TxtRefBlatt>();
}
