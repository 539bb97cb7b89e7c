/*
 * A note log record tied to a note id. The note text is held as raw bytes, and ProtokollTyp links
 * to the ProtokollArt lookup through ProtokollTypNavigation.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll;
public class NotizenProtokoll
{
    public int NotizenProtokollId { get; set; }

    public int NotizId { get; set; }

    public string Benutzer { get; set; }

    public string Betreff { get; set; }

    public byte[] NotizText { get; set; }

    public int? ProtokollTyp { get; set; }

    public string NotizTyp { get; set; }

    public DateTime Datum { get; set; }

    public DateTime? Termin { get; set; }

    public virtual ProtokollArt ProtokollTypNavigation { get; set; }
}
