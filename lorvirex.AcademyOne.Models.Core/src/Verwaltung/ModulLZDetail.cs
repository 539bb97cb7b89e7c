/*
 * Maps one detail entry under a ModulLZ. It holds credit points, a suggested month, ordering and
 * weighting, two stored binary files, and booking flags. It has optional links to a Seminar and a
 * SeminarDetail, and lists the StudiumLZModule rows that reference it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulLZDetail")]
public class ModulLZDetail
{
    [Key]
    public int IDModulLZDetail { get; set; }

    public int ModulLZID { get; set; }

    /// <summary>
    /// Stored as a double, so sums of credit points can carry binary rounding error; for example,
    /// 0.1 + 0.2 is not exactly 0.3.
    /// </summary>
    public double CreditPoints { get; set; }

    public int VorschlagMonat { get; set; }

    [StringLength(255)]
    public string Bezeichnung { get; set; }

    public int? WebtestID { get; set; }

    public int Rank { get; set; }

    public int Gewichtung { get; set; }

    public bool? Freigegeben { get; set; }

    /// <summary>
    /// Both byte arrays live in the row and are materialized whenever the whole entity is loaded,
    /// which matters for queries that fetch many details.
    /// </summary>
    public byte[] AufgabenStellung { get; set; }

    public byte[] MusterLoesung { get; set; }

    public bool? Lernblitz { get; set; }

    [StringLength(100)]
    public string LernblitzKey { get; set; }

    public bool? Buchbar { get; set; }

    public int? SeminarTemplateId { get; set; }

    public int? SeminarTemplateDetailId { get; set; }

    [StringLength(255)]
    public string BezeichnungEnglisch { get; set; }

    public bool? ShowHinweisBuchung { get; set; }

    [ForeignKey("ModulLZID")]
    [InverseProperty("ModulLZDetails")]
    public virtual ModulLZ ModulLZ { get; set; } = null!;

    [ForeignKey("SeminarTemplateId")]
    [InverseProperty("ModulLZDetails")]
    public virtual Seminar SeminarTemplate { get; set; }

    [ForeignKey("SeminarTemplateDetailId")]
    [InverseProperty("ModulLZDetails")]
    public virtual SeminarDetail SeminarTemplateDetail { get; set; }

    [InverseProperty("ModulLZDetail")]
    public virtual ICollection<StudiumLZModule> StudiumLZModules { get; set; } = new List<StudiumLZModule>();
}
