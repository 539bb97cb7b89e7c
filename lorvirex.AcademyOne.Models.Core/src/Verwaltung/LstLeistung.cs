/*
 * Lookup of Leistungsart values with the LZ, ModulLZ and TemplLz rows that use each one.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstLeistung
{
    public LstLeistung()
    {
        Lz = new HashSet<LZ>();
        ModulLz = new HashSet<ModulLZ>();
    }

    public int Id { get; set; }

    public string Leistungsart { get; set; }

    public virtual ICollection<LZ> Lz { get; set; }

    public virtual ICollection<ModulLZ> ModulLz { get; set; }

    /// <summary>
    /// Initialized inline rather than in the constructor; either way all three collections start
    /// empty.
    /// </summary>
    public virtual ICollection<TemplLz> TemplLz { get; set; } = new HashSet<TemplLz>();
}
