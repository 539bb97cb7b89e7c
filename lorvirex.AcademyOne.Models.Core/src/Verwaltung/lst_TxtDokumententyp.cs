/*
 * EF Core entity for lst_TxtDokumententyp: a document type with an optional path, three nullable
 * flags, a required ProtokollTyp and inverse collections for InstitutTxtDokumententyp,
 * TeilnehmerAnschreiben and TxtDokumente rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_TxtDokumententyp")]
[Index("ID", Name = "lst_TxtDokumententyp$ID")]
[Index("Pfad", Name = "lst_TxtDokumententyp$lst_TxtDokumententypPfadlst_TxtDokumententyp")]
public partial class lst_TxtDokumententyp
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string Dokumententyp { get; set; }

    /// <summary>
    /// Nullable foreign key to lst_TxtDokumententypPfad, declared on PfadNavigation and indexed by
    /// the second Index attribute.
    /// </summary>
    public int? Pfad { get; set; }

    public bool? ParamRechnungswesen { get; set; }

    public bool? ParamRuhezeit { get; set; }

    public bool? ParamAdressID { get; set; }

    /// <summary>
    /// Not nullable, so it defaults to 0 on a new instance.
    /// </summary>
    public int ProtokollTyp { get; set; }

    [ForeignKey("Pfad")]
    [InverseProperty("lst_TxtDokumententyps")]
    public virtual lst_TxtDokumententypPfad PfadNavigation { get; set; }

    /// <summary>
    /// The three inverse names differ (Dokumententyp, DokumentTyp, TypNavigation) and must match
    /// the property names on the other entities exactly.
    /// </summary>
    [InverseProperty("Dokumententyp")]
    public virtual ICollection<InstitutTxtDokumententyp> InstitutTxtDokumententyps { get; set; } = new List<InstitutTxtDokumententyp>();

    [InverseProperty("DokumentTyp")]
    public virtual ICollection<TeilnehmerAnschreiben> TeilnehmerAnschreibens { get; set; } = new List<TeilnehmerAnschreiben>();

    [InverseProperty("TypNavigation")]
    public virtual ICollection<TxtDokumente> TxtDokumentes { get; set; } = new List<TxtDokumente>();
}
