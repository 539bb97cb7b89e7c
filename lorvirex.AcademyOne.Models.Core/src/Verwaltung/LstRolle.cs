/*
 * Role lookup with name and remark, linked to the Adresse rows carrying that role; Adresse starts
 * as an empty set.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstRolle
{
    public LstRolle()
    {
        Adresse = new HashSet<Adresse>();
    }

    public int Id { get; set; }

    public string Bezeichnung { get; set; }

    public string Bemerkung { get; set; }

    public virtual ICollection<Adresse> Adresse { get; set; }
}
