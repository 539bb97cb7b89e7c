/*
 * A lookup of modification types with its own BewerberProtokoll collection, which starts empty.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll;
public class BewerberModifizierung
{
    public int ModifizierungId { get; set; }

    public string ModifizierungsTyp { get; set; }

    public virtual ICollection<BewerberProtokoll> BewerberProtokoll { get; set; } = new HashSet<BewerberProtokoll>();
}
