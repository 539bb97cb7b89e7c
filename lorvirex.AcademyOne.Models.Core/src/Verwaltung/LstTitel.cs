/*
 * Title lookup with the Person rows that carry it; Person starts as an empty set.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstTitel
{
    public LstTitel()
    {
        Person = new HashSet<Person>();
    }

    public int Id { get; set; }

    public string Titel { get; set; }

    public virtual ICollection<Person> Person { get; set; }
}
