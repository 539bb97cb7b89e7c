/*
 * Seminar day lookup; the constructor seeds an empty SeminarOrtBeginn set, so rows referencing the
 * day can be added directly.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstSeminarTag
{
    public LstSeminarTag()
    {
        SeminarOrtBeginn = new HashSet<SeminarOrtBeginn>();
    }

    public int Id { get; set; }

    public string Seminartag { get; set; }

    public virtual ICollection<SeminarOrtBeginn> SeminarOrtBeginn { get; set; }
}
