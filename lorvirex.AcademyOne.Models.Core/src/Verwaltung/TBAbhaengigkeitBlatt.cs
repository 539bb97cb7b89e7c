/*
 * Maps one TBAbhaengigkeitBlatt row. It ties a TB, a TBSteuerfelder entry and a TBVergleich entry
 * together through three optional foreign keys, plus a free text value in Expression2.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TBAbhaengigkeitBlatt")]
[Index("ID", Name = "TBAbhaengigkeitBlatt$Id")]
[Index("TBID", Name = "TBAbhaengigkeitBlatt$TBID")]
[Index("Expression1", Name = "TBAbhaengigkeitBlatt$TBSteuerfelderTBAbhaengigkeitBlatt")]
[Index("TBID", Name = "TBAbhaengigkeitBlatt$TBTBAbhaengigkeitBlatt")]
[Index("Operator", Name = "TBAbhaengigkeitBlatt$TBVergleichTBAbhaengigkeitBlatt")]
public partial class TBAbhaengigkeitBlatt
{
    [Key]
    public int ID { get; set; }

    public int? TBID { get; set; }

    /// <summary>
    /// References TBSteuerfelder.ID. The navigation below is named Expression1Navigation and
    /// TBSteuerfelder's collection names it in its InverseProperty, so renaming either side breaks
    /// the pairing.
    /// </summary>
    public int? Expression1 { get; set; }

    [StringLength(50)]
    public string? Expression2 { get; set; }

    /// <summary>
    /// Holds TBVergleich.ID, not the string stored in TBVergleich's own Operator column.
    /// </summary>
    public int? Operator { get; set; }

    [ForeignKey("Expression1")]
    [InverseProperty("TBAbhaengigkeitBlatts")]
    public virtual TBSteuerfelder? Expression1Navigation { get; set; }

    [ForeignKey("Operator")]
    [InverseProperty("TBAbhaengigkeitBlatts")]
    public virtual TBVergleich? OperatorNavigation { get; set; }

    [ForeignKey("TBID")]
    [InverseProperty("TBAbhaengigkeitBlatts")]
    public virtual TB? TB { get; set; }
}
