/*
 * Lookup of boolean operator strings and the TxtRefKnoten rows that use each; the constructor
 * starts that set empty.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstTxtBoolOperator
{
    public LstTxtBoolOperator()
    {
        TxtRefKnoten = new HashSet<TxtRefKnoten>();
    }

    public int Id { get; set; }

    public string BoolOperator { get; set; }

    public virtual ICollection<TxtRefKnoten> TxtRefKnoten { get; set; }
}
