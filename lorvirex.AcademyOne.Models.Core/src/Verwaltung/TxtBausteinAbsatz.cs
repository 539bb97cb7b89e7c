/*
 * Paragraph building block of a TxtDokumente document, carrying binary content, an optional name
 * and rank, mail and letter display flags, and a filter held both as bytes and as a string. It
 * must have a document and a type, may point to a TxtRefKnoten, and takes part in
 * TxtBausteinOption rows in two roles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtBausteinAbsatz")]
[Index("Typ", Name = "TxtBausteinAbsatz$FK_TxtBausteinAbsatz-RefKnoten_ON_TxtRefKnoten-ID")]
[Index("Dokument", Name = "TxtBausteinAbsatz$FK_TxtBausteinAbsatz-Typ_ON_TxtBausteinTyp-ID")]
[Index("RefKnoten", Name = "TxtBausteinAbsatz$FK_TxtbausteinAbsatz-Dokument_ON_TxtDokument-ID")]
[Index("ID", Name = "TxtBausteinAbsatz$ID")]
[Index("Dokument", Name = "TxtBausteinAbsatz$TBArtID")]
public class TxtBausteinAbsatz
{
    [Key]
    public int ID { get; set; }

    public int Dokument { get; set; }

    public int Typ { get; set; }

    [StringLength(255)]
    public string Name { get; set; }

    public int? Rank { get; set; }

    public byte[] Content { get; set; }

    public int? RefKnoten { get; set; }

    /// <summary>
    /// Plain nullable column; no navigation is mapped for it.
    /// </summary>
    public int? AbsatzTabelle { get; set; }

    public bool? ShowInMail { get; set; }

    public bool? ShowInLetter { get; set; }

    public byte[] ObjFilter { get; set; }

    public string StrObjFilter { get; set; }

    [ForeignKey("Dokument")]
    [InverseProperty("TxtBausteinAbsatzs")]
    public virtual TxtDokumente DokumentNavigation { get; set; } = null!;

    [ForeignKey("RefKnoten")]
    [InverseProperty("TxtBausteinAbsatzs")]
    public virtual TxtRefKnoten RefKnotenNavigation { get; set; }

    [ForeignKey("Typ")]
    [InverseProperty("TxtBausteinAbsatzs")]
    public virtual TxtBausteinTyp TypNavigation { get; set; } = null!;

    [InverseProperty("BausteinNavigation")]
    public virtual ICollection<TxtBausteinOption> TxtBausteinOptionBausteinNavigations { get; set; } = new List<TxtBausteinOption>();

    /// <summary>
    /// Second role: options whose ParentBA is this paragraph, as opposed to options whose
    /// BausteinNavigation is it.
    /// </summary>
    [InverseProperty("ParentBA")]
    public virtual ICollection<TxtBausteinOption> TxtBausteinOptionParentBAs { get; set; } = new List<TxtBausteinOption>();
}
