/*
 * A lookup of modification types that BewerberProtokoll points to. Its BewerberProtokoll
 * collection starts empty.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll;

public class Bewerber_Modifizierung
{
    public int ModifizierungID { get; set; }

    public string ModifizierungsTyp { get; set; }

    public virtual ICollection<BewerberProtokoll> BewerberProtokoll { get; set; } = new HashSet<BewerberProtokoll>();
}
