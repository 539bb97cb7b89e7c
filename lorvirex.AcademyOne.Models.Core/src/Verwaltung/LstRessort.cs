/*
 * Ressort lookup with a title, an optional Ranking and the Benutzer rows assigned to it, starting
 * with an empty set.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstRessort
{
    public LstRessort()
    {
        Benutzer = new HashSet<Benutzer>();
    }

    public int Id { get; set; }

    public string Titel { get; set; }

    public int? Ranking { get; set; }

    public virtual ICollection<Benutzer> Benutzer { get; set; }
}
