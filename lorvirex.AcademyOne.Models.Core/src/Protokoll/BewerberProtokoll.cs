/*
 * One applicant change record: user, old and new value, time, changed fields and applicant id.
 * ModifizierungsTyp is linked to Bewerber_Modifizierung through ModifizierungsTypNavigation.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll;
public class BewerberProtokoll
{
    public int BewerberProtokollID { get; set; }

    public string Benutzer { get; set; }

    public string AlterWert { get; set; }

    public string NeuerWert { get; set; }

    public int ModifizierungsTyp { get; set; }

    public DateTime ProtokollZeitpunkt { get; set; }

    public bool BenutzerISMitarbeiter { get; set; }

    public string ChangedFields { get; set; }

    public int BewerberID { get; set; }

    public int? VorgeschlagenerBildungspartner { get; set; }

    public virtual Bewerber_Modifizierung ModifizierungsTypNavigation { get; set; }
}
