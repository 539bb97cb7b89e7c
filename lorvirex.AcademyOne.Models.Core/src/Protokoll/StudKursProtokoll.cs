/*
 * A participant course log row whose Protokoll text holds several entries.
 * GetWrappedTeilnehmerProtokoll turns each entry into a TeilnehmerProtokollItem. It splits at "##"
 * and "|" and trims each piece, so text written with the padded ItemSplit and FieldSplit parses
 * too. StudkursID ties the row to StudKursList.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll;
public class StudKursProtokoll
{
    public int ID { get; set; }

    public int? StudkursID { get; set; }

    public int? ProtokollArt { get; set; }

    public string Protokoll { get; set; }

    public virtual ProtokollArt ProtokollArtNavigation { get; set; }

    public virtual StudKursList Studkurs { get; set; }

    public const string EntitySplit = " ~ ";
    public const string FieldSplit = " | "; // Date, Time, MA, WertVorher, WertNachher, Sonstiges
    public const string ItemSplit = " ## "; // Gesamteintrag
    public const string DeletedText = "GELÖSCHT";
    public const string NewEntry = "NEU EINTRAG";

    /// <summary>
    /// Every piece yields an item, including blank pieces and pieces with fewer than five fields.
    /// Those keep default values, so a trailing "##" adds one empty item.
    /// </summary>
    public List<TeilnehmerProtokollItem> GetWrappedTeilnehmerProtokoll()
    {
        var ret = new List<TeilnehmerProtokollItem>();
        // Replacing "##" with one character allows a char split. Any "µ" already in the text also
        // acts as a separator.
        var parentSplitted = this.Protokoll.Replace("##", "µ").Split('µ');
        foreach (var part in parentSplitted)
        {
            var obj = new TeilnehmerProtokollItem();
            var splitted = part.Trim().Split('|');
            // Field positions are 0 date, 1 time, 2 clerk, 3 before value, 4 after value, and an
            // optional 5 for extra details.
            if (splitted.Length > 4)
            {
                // An unparsable date leaves the minimum DateTime. The time's hours, minutes and
                // seconds are then added, so "14:05:09" moves midnight to 14:05:09.
                if (DateTime.TryParse(splitted[0].Trim(), out var date))
                    obj.EintragsDatum = date;
                else
                    obj.EintragsDatum = new DateTime();

                if (DateTime.TryParse(splitted[1].Trim(), out var time))
                    obj.EintragsDatum = obj.EintragsDatum.AddHours(time.Hour).AddMinutes(time.Minute).AddSeconds(time.Second);

                obj.Sachbearbeiter = splitted[2].Trim();

                obj.WertVorher = splitted[3].Trim();
                obj.WertNachher = splitted[4].Trim();
                // The "Datei:" label is removed, so " Datei: a.pdf" becomes "a.pdf". Without a
                // sixth field the result is empty.
                obj.Sonstiges = splitted.Length > 5 ? splitted[5].Replace("Datei:", string.Empty).Trim() : string.Empty;
                // A null ProtokollArt is stored as 0.
                obj.ProtokollArt = this.ProtokollArt ?? default(int);
            }
            ret.Add(obj);
        }
        return ret;
    }
}
