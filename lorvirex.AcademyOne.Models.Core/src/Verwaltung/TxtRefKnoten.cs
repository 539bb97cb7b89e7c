/*
 * Maps the TxtRefKnoten table as a self-referencing tree. Each node may name a Parent and a
 * RootNode, both pointing at other TxtRefKnoten rows, and may carry a key into
 * lst_TxtBoolOperator. TxtRefBlatt rows hang off a node through Knoten, and TxtBausteinAbsatz rows
 * reference a node through RefKnotenNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtRefKnoten")]
[Index("ID", Name = "TxtRefKnoten$Id")]
[Index("BoolOperator", Name = "TxtRefKnoten$TBID")]
[Index("RootNode", Name = "TxtRefKnoten${081D2B27-7F39-4B8D-8B8D-E122B4A5C13F}")]
[Index("BoolOperator", Name = "TxtRefKnoten${93EE4281-AAB8-434E-8EC8-1576A36AB25A}")]
[Index("Parent", Name = "TxtRefKnoten${DDD9DB96-1403-4142-98B6-996A13D6BC09}")]
public class TxtRefKnoten
{
    [Key]
    public int ID { get; set; }

    public int? BoolOperator { get; set; }

    /// <summary>
    /// A null Parent or RootNode leaves the matching navigation null.
    /// </summary>
    public int? Parent { get; set; }

    public int? RootNode { get; set; }

    [ForeignKey("BoolOperator")]
    [InverseProperty("TxtRefKnotens")]
    public virtual lst_TxtBoolOperator BoolOperatorNavigation { get; set; }

    /// <summary>
    /// Both self-references target TxtRefKnoten, so each InverseProperty pairs one navigation with
    /// its own inverse collection. ParentNavigation pairs with InverseParentNavigation, and
    /// RootNodeNavigation pairs with InverseRootNodeNavigation.
    /// </summary>
    [ForeignKey("Parent")]
    [InverseProperty("InverseParentNavigation")]
    public virtual TxtRefKnoten ParentNavigation { get; set; }

    [ForeignKey("RootNode")]
    [InverseProperty("InverseRootNodeNavigation")]
    public virtual TxtRefKnoten RootNodeNavigation { get; set; }

    /// <summary>
    /// Holds the nodes whose Parent equals this node's ID, that is, its direct children.
    /// </summary>
    [InverseProperty("ParentNavigation")]
    public virtual ICollection<TxtRefKnoten> InverseParentNavigation { get; set; } = new List<TxtRefKnoten>();

    [InverseProperty("RootNodeNavigation")]
    public virtual ICollection<TxtRefKnoten> InverseRootNodeNavigation { get; set; } = new List<TxtRefKnoten>();

    [InverseProperty("RefKnotenNavigation")]
    public virtual ICollection<TxtBausteinAbsatz> TxtBausteinAbsatzs { get; set; } = new List<TxtBausteinAbsatz>();

    [InverseProperty("KnotenNavigation")]
    public virtual ICollection<TxtRefBlatt> TxtRefBlatts { get; set; } = new List<TxtRefBlatt>();
}
