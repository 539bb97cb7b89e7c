/*
 * Link row assigning a TxtBausteinAbsatzTabelle to a TxtDokumente; both foreign keys are
 * non-nullable ints, so each row needs both ends.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtBATDok")]
[Index("BATID", Name = "TxtBATDok$FK1_TxtBATDok_TxtBausteinAbsatzTabelle")]
[Index("DokumentID", Name = "TxtBATDok$FK1_TxtBATDok_TxtDokumente")]
public class TxtBATDok
{
    /// <summary>
    /// Surrogate key; since neither index is unique, the same document and table pair can be stored
    /// more than once.
    /// </summary>
    [Key]
    public int ID { get; set; }

    public int DokumentID { get; set; }

    public int BATID { get; set; }

    [ForeignKey("BATID")]
    [InverseProperty("TxtBATDoks")]
    public virtual TxtBausteinAbsatzTabelle BAT { get; set; } = null!;

    [ForeignKey("DokumentID")]
    [InverseProperty("TxtBATDoks")]
    public virtual TxtDokumente Dokument { get; set; } = null!;
}
