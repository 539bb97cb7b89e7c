/*
 * Maps the TxtBausteinOption table, where each row joins two TxtBausteinAbsatz rows. ParentBAID
 * names the owning row and Baustein names the other one, and each key has its own navigation and
 * inverse collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtBausteinOption")]
[Index("ParentBAID", Name = "TxtBausteinOption$BAID")]
[Index("ID", Name = "TxtBausteinOption$ID")]
[Index("ParentBAID", Name = "TxtBausteinOption${047EE28A-FBC5-4572-8D90-5B677FC56871}")]
[Index("Baustein", Name = "TxtBausteinOption${C141EC8F-A421-499B-B0D9-CA6E25731FAF}")]
public class TxtBausteinOption
{
    [Key]
    public int ID { get; set; }

    public int ParentBAID { get; set; }

    public int Baustein { get; set; }

    /// <summary>
    /// Both foreign keys point at TxtBausteinAbsatz, so InverseProperty tells EF Core which
    /// collection there belongs to which key. Without it, the two relationships would be ambiguous
    /// and the model would not build.
    /// </summary>
    [ForeignKey("Baustein")]
    [InverseProperty("TxtBausteinOptionBausteinNavigations")]
    public virtual TxtBausteinAbsatz BausteinNavigation { get; set; }

    [ForeignKey("ParentBAID")]
    [InverseProperty("TxtBausteinOptionParentBAs")]
    public virtual TxtBausteinAbsatz ParentBA { get; set; }
}
