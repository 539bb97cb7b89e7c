/*
 * Maps a ModulLZ row that binds a Modul to an LZForm and an lst_Leistung entry. It carries a
 * required Erforderlich count, an Endnote flag, an optional Bezeichnung and deadline settings. It
 * also lists the ModulLZDetail rows that reference it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulLZ")]
public class ModulLZ
{
    [Key]
    public int IDModulLZ { get; set; }

    public Guid ModulID { get; set; }

    public int LZFormID { get; set; }

    public int Erforderlich { get; set; }

    public bool Endnote { get; set; }

    public int LeistungsartID { get; set; }

    [StringLength(300)]
    public string Bezeichnung { get; set; }

    /// <summary>
    /// Both deadline fields are nullable and nothing here ties them together, so either can be set
    /// without the other.
    /// </summary>
    public int? AbgabeFristTypId { get; set; }

    public int? AbgabeFristTage { get; set; }

    [ForeignKey("LZFormID")]
    [InverseProperty("ModulLZs")]
    public virtual LZForm LZForm { get; set; }

    [ForeignKey("LeistungsartID")]
    [InverseProperty("ModulLZs")]
    public virtual lst_Leistung Leistungsart { get; set; } = null!;

    [ForeignKey("ModulID")]
    [InverseProperty("ModulLZs")]
    public virtual Modul Modul { get; set; } = null!;

    [InverseProperty("ModulLZ")]
    public virtual ICollection<ModulLZDetail> ModulLZDetails { get; set; } = new List<ModulLZDetail>();
}
