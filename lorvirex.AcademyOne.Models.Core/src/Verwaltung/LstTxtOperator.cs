/*
 * Operator lookup pairing a Text with an Operator string, plus the TxtRefBlatt rows that use it;
 * that set starts empty.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstTxtOperator
{
    public LstTxtOperator()
    {
        TxtRefBlatt = new HashSet<TxtRefBlatt>();
    }

    public int Id { get; set; }

    public string Text { get; set; }

    public string Operator { get; set; }

    public virtual ICollection<TxtRefBlatt> TxtRefBlatt { get; set; }
}
