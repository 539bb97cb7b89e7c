/*
 * Area entity with an ID, a text column and the ProtokollArt entries linked to it.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Protokoll;

public class Bereich
{
    public int ID { get; set; }

    public string Bereich1 { get; set; }

    public virtual ICollection<ProtokollArt> ProtokollArt { get; set; } = new HashSet<ProtokollArt>();
}
