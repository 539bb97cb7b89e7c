/*
 * Maps a ModulLehreinheitTemplate row keyed by a Guid. It holds a required Bezeichnung, a
 * one-character Lehrform code, Druckvorstufe data, Monat and Tag placement, a page count and
 * GewichtInGramm. Six back-collections connect it to LH, ModulDokumente, ModulLehreinheiten,
 * StudiumDokumente, StudiumLHModul and templ_LH rows, each of which references it through a
 * ModulLehreinheitTemplate navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// There is no Table attribute, so EF Core's naming convention or the model configuration decides
/// the table name.
/// </summary>
public class ModulLehreinheitTemplate
{
    [Key]
    public Guid IDModulLehreinheit { get; set; }

    [Required]
    public string Bezeichnung { get; set; }

    /// <summary>
    /// Required with length 1, so the key to Lehrform is a single character and an empty value
    /// fails validation.
    /// </summary>
    [Required]
    [StringLength(1)]
    public string LehrformID { get; set; }

    public string Druckvorstufe { get; set; }

    public short Monat { get; set; }

    public int? Tag { get; set; }

    public bool Aktuell { get; set; }

    public int? Pages { get; set; }

    public string DruckvorstufePfad { get; set; }

    public string Beschreibung { get; set; }

    public int? GewichtInGramm { get; set; }

    [ForeignKey("LehrformID")]
    [InverseProperty("ModulLehreinheitTemplates")]
    public virtual Lehrform Lehrform { get; set; }

    [InverseProperty("ModulLehreinheitTemplate")]
    public virtual ICollection<LH> LHs { get; set; } = new List<LH>();

    [InverseProperty("ModulLehreinheitTemplate")]
    public virtual ICollection<ModulDokumente> ModulDokumentes { get; set; } = new List<ModulDokumente>();

    [InverseProperty("ModulLehreinheitTemplate")]
    public virtual ICollection<ModulLehreinheiten> ModulLehreinheitens { get; set; } = new List<ModulLehreinheiten>();

    [InverseProperty("ModulLehreinheitTemplate")]
    public virtual ICollection<StudiumDokumente> StudiumDokumentes { get; set; } = new List<StudiumDokumente>();

    [InverseProperty("ModulLehreinheitTemplate")]
    public virtual ICollection<StudiumLHModul> StudiumLHModuls { get; set; } = new List<StudiumLHModul>();

    [InverseProperty("ModulLehreinheitTemplate")]
    public virtual ICollection<templ_LH> templ_LHs { get; set; } = new List<templ_LH>();
}
