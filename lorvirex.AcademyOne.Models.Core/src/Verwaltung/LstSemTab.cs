/*
 * Names a seminar table and lists the LstDokTyp rows pointing to it, the inverse side of
 * LstDokTyp.SeminarTabelleNavigation.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstSemTab
{
    public LstSemTab()
    {
        LstDokTyp = new HashSet<LstDokTyp>();
    }

    public int Id { get; set; }

    public string SeminarTabelle { get; set; }

    public virtual ICollection<LstDokTyp> LstDokTyp { get; set; }
}
