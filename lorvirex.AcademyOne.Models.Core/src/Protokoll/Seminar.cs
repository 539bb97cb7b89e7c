/*
 * A seminar log row whose Protokoll text packs many change entries. GetWrappedSeminarProtokoll
 * unpacks it into one SeminarProtokollItem per changed field. Entries are split at ItemSeparator,
 * fields at "|", and the field lists at "~". Unchanged values and participant-count fields are
 * dropped.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll;
public class Seminar
{
    public int ProtokollID { get; set; }

    public int? ID { get; set; }

    public int? ProtokollArt { get; set; }

    public string Protokoll { get; set; }

    public virtual ProtokollArt ProtokollArtNavigation { get; set; }

    private const string ItemSeparator = "##";

    /// <summary>
    /// Each entry needs at least six fields: date, time, clerk, fallback field name, the "~" list
    /// of labelled before values, and the matching after values. Indexing a shorter entry throws.
    /// Protokoll must not be null, and ProtokollArt needs a value for the enum cast.
    /// </summary>
    public List<SeminarProtokollItem> GetWrappedSeminarProtokoll()
    {
        var ret = new List<SeminarProtokollItem>();
        // The padded form is listed so " ## " is removed together with its spaces.
        // RemoveEmptyEntries drops empty pieces, such as the one after a trailing separator.
        var parts = this.Protokoll.Split(new[] { ItemSeparator, " " + ItemSeparator + " " }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var part in parts)
        {
            // StringSplitOptions.None keeps blank fields, so every field stays at its fixed
            // position.
            var protItem = part.Split(new[] { " | ", "|" }, StringSplitOptions.None);
            // Item i of this list pairs with item i of the after values. For example, "Raum: A ~
            // Zeit: 9" pairs with "Raum: B ~ Zeit: 9".
            var geaendertesFeld = protItem[4].Split(new[] { " ~ ", "~" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var wertNachher = protItem[5].Split(new[] { " ~ ", "~" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach (var feld in geaendertesFeld)
            {
                // A failed parse leaves the default DateTime, so a bad date gives the minimum date
                // and a bad time adds nothing.
                DateTime.TryParse(protItem[0], out var dat);
                DateTime.TryParse(protItem[1], out var time);
                var retItem = new SeminarProtokollItem()
                {
                    Sachbearbeiter = protItem[2],
                    ProtokollID = this.ProtokollID,
                    ProtokollArt = (Enums.ProtokollArt)this.ProtokollArt,
                    SeminarEinheitID = this.ID ?? -1
                };

                // Only the hours and minutes are added and seconds are lost, so a time of 10:30:45
                // is stored as 10:30.
                retItem.Eintragsdatum = dat.AddHours(time.Hour).AddMinutes(time.Minute);
                // A label becomes the field name, including its colon, so "Raum: A" gives "Raum:".
                // Unlabelled values take field 3 instead.
                if (feld.Contains(":"))
                    retItem.GeaendertesFeld = feld.Substring(0, feld.IndexOf(":", 0) + 1);
                else
                    retItem.GeaendertesFeld = protItem[3];

                //calculate rest
                var vorherStr = feld;
                // IndexOf returns the first equal entry, so duplicate before values all pair with
                // the first one's after value. A missing partner gives an empty string.
                var nachherStr = wertNachher.Count > 0 && wertNachher.Count - 1 >= geaendertesFeld.IndexOf(feld) ? wertNachher[geaendertesFeld.IndexOf(feld)] : string.Empty;

                // A new script entry spreads its data over more than six after values, and the
                // first must match exactly, two trailing spaces included. The title and, if
                // present, the script text are appended, and the field is renamed.
                if (feld == "NEU EINTRAG" && wertNachher[0] == "SeminarEinheitSkript  " && wertNachher.Count > 6)
                {
                    if (wertNachher.Any(s => s.Contains("Titel: ")))
                    {
                        var titel = wertNachher.FirstOrDefault(s => s.Contains("Titel: "));
                        var skript = wertNachher.FirstOrDefault(s => s.Contains("Skript: "));
                        nachherStr += "|  " + titel.Replace("Titel: ", string.Empty);
                        if (skript != null)
                            nachherStr += " | " + skript.Replace("Skript: ", string.Empty);
                        retItem.GeaendertesFeld = "SeminarEinheitSkript";
                    }
                }

                // Without a colon IndexOf gives -1, so the index becomes 0 and the whole string is
                // kept.
                var labelIndexVorher = vorherStr.IndexOf(':') + 1;
                var labelIndexNachher = nachherStr.IndexOf(':') + 1;

                retItem.WertVorher = vorherStr.Substring(labelIndexVorher, feld.Length - labelIndexVorher).Trim();
                retItem.WertNachher = nachherStr.Substring(labelIndexNachher, nachherStr.Length - labelIndexNachher).Trim();
                // In the example, Raum A to B is kept and Zeit 9 to 9 is dropped. Any name
                // containing TeilnehmerAnzahl, or exactly "Teilnehmer", is always skipped.
                if (!retItem.GeaendertesFeld.Contains("TeilnehmerAnzahl") && retItem.WertVorher != retItem.WertNachher && retItem.GeaendertesFeld != "Teilnehmer")
                    ret.Add(retItem);
            }
        }
        return ret;
    }
}
