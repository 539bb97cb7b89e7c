/*
 * Parameter lookup with name and remark; the constructor gives StudiengangOptionen an empty set,
 * so the collection is not null on a new instance.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstParams
{
    public LstParams()
    {
        StudiengangOptionen = new HashSet<Studiengang_Optionen>();
    }

    public int Id { get; set; }

    public string Bezeichnung { get; set; }

    public string Bemerkung { get; set; }

    public virtual ICollection<Studiengang_Optionen> StudiengangOptionen { get; set; }
}
