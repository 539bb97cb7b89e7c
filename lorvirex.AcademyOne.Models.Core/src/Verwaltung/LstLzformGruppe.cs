/*
 * Group lookup for LZForm rows, with a name and description; the constructor starts Lzform as an
 * empty set.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class LstLzformGruppe
{
    public LstLzformGruppe()
    {
        Lzform = new HashSet<LZForm>();
    }

    public int Id { get; set; }

    public string LzformGruppe { get; set; }

    public string Beschreibung { get; set; }

    public virtual ICollection<LZForm> Lzform { get; set; }
}
