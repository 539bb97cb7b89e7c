/*
 * An education partner change record with clerk, entry date and before and after values. Only
 * ProtokollID is required, and ProtokollArt links to the ProtokollArt lookup.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll;
public class BildungspartnerProtokoll
{
    public int ProtokollID { get; set; }

    public int? BPID { get; set; }

    public string Sachbearbeiter { get; set; }

    public DateTime? Eintragsdatum { get; set; }

    public int? ProtokollArt { get; set; }

    public string WertVorher { get; set; }

    public string WertNachher { get; set; }

    public virtual ProtokollArt ProtokollArtNavigation { get; set; }
}
