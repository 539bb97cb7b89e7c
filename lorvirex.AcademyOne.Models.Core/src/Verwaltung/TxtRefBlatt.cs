/*
 * Maps the TxtRefBlatt table. Each row belongs to one TxtRefKnoten through Knoten and holds two
 * required expressions of up to 255 characters. It also holds a required key into lst_TxtOperator.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtRefBlatt")]
[Index("Knoten", Name = "TxtRefBlatt$FK_TxtRefBlatt-Knoten_ON_TxtRefKnoten-ID")]
[Index("Operator", Name = "TxtRefBlatt$FK_TxtRefBlatt-Operator_ON_lstTxtOperator-ID")]
[Index("ID", Name = "TxtRefBlatt$Id")]
[Index("Knoten", Name = "TxtRefBlatt$Knoten")]
[Index("Operator", Name = "TxtRefBlatt$lst_TxtOperatorTxtRefBlatt")]
public class TxtRefBlatt
{
    [Key]
    public int ID { get; set; }

    public int Knoten { get; set; }

    /// <summary>
    /// Required maps both expression columns as NOT NULL, so saving with either one left null fails
    /// at the database.
    /// </summary>
    [Required]
    [StringLength(255)]
    public string Expression1 { get; set; }

    [Required]
    [StringLength(255)]
    public string Expression2 { get; set; }

    public int Operator { get; set; }

    [ForeignKey("Knoten")]
    [InverseProperty("TxtRefBlatts")]
    public virtual TxtRefKnoten KnotenNavigation { get; set; }

    [ForeignKey("Operator")]
    [InverseProperty("TxtRefBlatts")]
    public virtual lst_TxtOperator OperatorNavigation { get; set; }
}
