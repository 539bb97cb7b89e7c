/*
 * EF Core entity for lst_TxtBoolOperator with a unique ID index, a non-unique index on
 * BoolOperator and the TxtRefKnoten rows linked via BoolOperatorNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_TxtBoolOperator")]
[Index("ID", Name = "lst_TxtBoolOperator$ID", IsUnique = true)]
[Index("BoolOperator", Name = "lst_TxtBoolOperator$lst_TxtBoolOperatorBoolOperator")]
public partial class lst_TxtBoolOperator
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// At most 50 characters; its index allows duplicates.
    /// </summary>
    [StringLength(50)]
    public string BoolOperator { get; set; }

    [InverseProperty("BoolOperatorNavigation")]
    public virtual ICollection<TxtRefKnoten> TxtRefKnotens { get; set; } = new List<TxtRefKnoten>();
}
