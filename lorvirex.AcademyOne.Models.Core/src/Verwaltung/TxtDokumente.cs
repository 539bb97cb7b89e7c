/*
 * Maps the TxtDokumente table, the document record that most neighbouring entities point at. It
 * carries file names, selection flags, an optional e-mail template body and subject, and an
 * optional type key into lst_TxtDokumententyp. Two one-to-one dependents, TxtDokumenteVorlage and
 * TxtDokumenteVorlageMail, use its ID as their own key. The collections gather the TxtBATDok,
 * TxtBausteinAbsatz, TxtBausteinWertabfrage, TxtDokumenteFachbereich, TxtDokumenteStudiengang and
 * TxtRefDokumenteAbfragen rows that reference a document. Each is paired by name with the
 * navigation on the other side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtDokumente")]
[Index("Typ", Name = "TxtDokumente$FK_TxtDokument-Typ_ON_lstTxtDokumentenTyp-ID")]
[Index("ID", Name = "TxtDokumente$ID")]
public class TxtDokumente
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Typ is nullable, so a document may have no type, and TypNavigation is then null.
    /// </summary>
    public int? Typ { get; set; }

    [StringLength(255)]
    public string? FileName { get; set; }

    [StringLength(255)]
    public string? FileNamePDF { get; set; }

    public int? Organisation { get; set; }

    public bool? alleStudiengaenge { get; set; }

    public bool? TNistVP { get; set; }

    public bool? TNNichtVP { get; set; }

    public bool? VPNichtTN { get; set; }

    public bool? Ausbilder { get; set; }

    public bool? Aktuell { get; set; }

    public bool? Standard { get; set; }

    public byte[]? EmailVorlage { get; set; }

    [StringLength(255)]
    public string? EmailVorlageBetreff { get; set; }

    public byte[]? EmailVorlageNeuesSystem { get; set; }

    public int? Ranking { get; set; }

    /// <summary>
    /// The dependent's ID is both its key and its foreign key to this row, so a document has at
    /// most one such template.
    /// </summary>
    [InverseProperty("IDNavigation")]
    public virtual TxtDokumenteVorlage TxtDokumenteVorlage { get; set; }

    [InverseProperty("IDNavigation")]
    public virtual TxtDokumenteVorlageMail TxtDokumenteVorlageMail { get; set; }

    [ForeignKey("Typ")]
    [InverseProperty("TxtDokumentes")]
    public virtual lst_TxtDokumententyp TypNavigation { get; set; }

    [InverseProperty("Dokument")]
    public virtual ICollection<TxtBATDok> TxtBATDoks { get; set; } = new List<TxtBATDok>();

    [InverseProperty("DokumentNavigation")]
    public virtual ICollection<TxtBausteinAbsatz> TxtBausteinAbsatzs { get; set; } = new List<TxtBausteinAbsatz>();

    [InverseProperty("DokumentNavigation")]
    public virtual ICollection<TxtBausteinWertabfrage> TxtBausteinWertabfrages { get; set; } = new List<TxtBausteinWertabfrage>();

    [InverseProperty("Dokument")]
    public virtual ICollection<TxtDokumenteFachbereich> TxtDokumenteFachbereiches { get; set; } = new List<TxtDokumenteFachbereich>();

    [InverseProperty("DokumenteNavigation")]
    public virtual ICollection<TxtDokumenteStudiengang> TxtDokumenteStudiengangs { get; set; } = new List<TxtDokumenteStudiengang>();

    [InverseProperty("Dokument")]
    public virtual ICollection<TxtRefDokumenteAbfragen> TxtRefDokumenteAbfragens { get; set; } = new List<TxtRefDokumenteAbfragen>();
}
