/*
 * Qualification lookup with an optional Rank and the StudiengangQualifikation rows linked to it.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstQualifikation
{
    public LstQualifikation()
    {
        StudiengangQualifikation = new HashSet<StudiengangQualifikation>();
    }

    public int Id { get; set; }

    public string Qualifikation { get; set; }

    /// <summary>
    /// Nullable, so a qualification may have no rank at all.
    /// </summary>
    public int? Rank { get; set; }

    public virtual ICollection<StudiengangQualifikation> StudiengangQualifikation { get; set; }
}
