
/*
 * Models the entries of an admission-centre drawer and the status shown for each requirement.
 * AnmeldecenterDrawerItem carries a link's text, icon and URL, plus an optional Akte id or
 * admission path, and can also mark a separator. VoraussetzungInfo derives its icon, icon class,
 * title text and row class from the flags Checked, Pflicht, Eingereicht, Abgelehnt, Upload and
 * UploadIntern. Each of these getters re-evaluates the flags on every read and stores nothing.
 * ZulassungswegItem names and describes one admission path.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldecenter;

public class AnmeldecenterDrawerItem
{
    /// <summary>
    /// AkteId and Zulassungsweg are both optional, and nothing here requires either one, so an item
    /// may carry neither.
    /// </summary>
    public int? AkteId { get; set; }
    public ZulassungswegItem Zulassungsweg { get; set; }
    public string Text { get; set; }
    public string Icon { get; set; }
    public string Url { get; set; }
    /// <summary>
    /// Defaults to empty so views can enumerate it without a null check.
    /// </summary>
    public IEnumerable<(string key, string val)> AdditionalData { get; set; } = [];
    /// <summary>
    /// Setting IsSeparator clears none of the other members, so the view decides what a separator
    /// shows.
    /// </summary>
    public bool IsSeparator { get; set; } = false;
}

public class VoraussetzungInfo
{
    /// <summary>
    /// Both ids are nullable, so a requirement can be described before a stored record or an upload
    /// exists for it.
    /// </summary>
    public int? StudentVoraussetzungId { get; set; }
    public int? StudentVoraussetzungenUploadId { get; set; }
    public string Name { get; set; }
    public string Info { get; set; }
    public bool Checked { get; set; }
    public bool Pflicht { get; set; }
    public bool DokumentVorhanden { get; set; }
    /// <summary>
    /// Eingereicht and Abgelehnt can both be true at once. IconTitle and RowClass treat that pair
    /// as a rejection that needs a new submission.
    /// </summary>
    public bool Eingereicht { get; set; }
    public bool Abgelehnt { get; set; }
    public bool Upload { get; set; }
    public bool UploadIntern { get; set; } = false;
    /// <summary>
    /// Ranking defaults to 0, and nothing in this class sorts by it.
    /// </summary>
    public int Ranking { get; set; } = 0;
    public bool NeedBildungspartnerUnterschrift { get; set; }
    public bool NeedTeilnehmerUnterschrift { get; set; }
    /// <summary>
    /// Internal uploads never show an icon; checked wins over all other states, and a rejected
    /// document keeps the clock icon since Abgelehnt is not read here.
    /// </summary>
    public string Icon
    {
        get
        {
            // UploadIntern is tested before Checked, so an internal item that is also checked
            // still gets no icon.
            if (UploadIntern)
            {
                return string.Empty;
            }

            if (Checked)
            {
                return "far fa-check-circle";
            }
            else
            {
                // Mandatory and optional items differ only when nothing has been submitted: a
                // mandatory item shows the Font Awesome mailbox icon, while an optional one shows
                // none.
                if (Pflicht)
                {
                    if (!Eingereicht)
                    {
                        return "far fa-mailbox";
                    }
                    else
                    {
                        return "far fa-clock";
                    }
                }
                else
                {
                    if (!Eingereicht)
                    {
                        return "";
                    }

                    return "far fa-clock";
                }
            }

        }
    }

    /// <summary>
    /// Only checked items get a class; every other branch yields an empty string.
    /// </summary>
    public string IconClass
    {
        get
        {
            if (Checked)
            {
                return "iconGreen";
            }
            else
            {
                if (Pflicht)
                {
                    if (!Eingereicht || Abgelehnt)
                    {
                        return "";
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }
    }

    /// <summary>
    /// Internal uploads report only completeness. For others, a rejected submission falls back to
    /// the action it needs again; Upload picks between uploading and sending by post for mandatory
    /// items.
    /// </summary>
    public string IconTitle
    {
        get
        {
            // Checked outranks every flag except UploadIntern, so a checked non-internal item
            // reads "genehmigt" whatever Pflicht, Upload or Abgelehnt say.
            if (!UploadIntern)
            {
                if (Checked)
                {
                    return "genehmigt";
                }
                else
                {
                    if (Pflicht)
                    {
                        // Trace: with Pflicht true, Upload false, Eingereicht true and Abgelehnt
                        // false, the result is "wird geprüft". Setting Abgelehnt to true turns it
                        // back to "postalisch einreichen".
                        if (Upload)
                        {
                            if (!Eingereicht)
                            {
                                return "hochladen";
                            }
                            else if (!Abgelehnt)
                            {
                                return "wird geprüft";
                            }
                            else
                            {
                                return "hochladen";
                            }

                        }
                        else
                        {
                            if (!Eingereicht)
                            {
                                return "postalisch einreichen";
                            }
                            else if (!Abgelehnt)
                            {
                                return "wird geprüft";
                            }
                            else
                            {
                                return "postalisch einreichen";
                            }
                        }
                    }
                    else
                    {
                        // Optional items offer "hochladen" whenever they are open or rejected,
                        // whatever the Upload flag says.
                        if (!Eingereicht || Abgelehnt)
                        {
                            return "hochladen";
                        }
                        else
                        {
                            return "wird geprüft";
                        }
                    }
                }
            }
            else
            {
                // For internal uploads, only Checked picks the text; Pflicht, Eingereicht and
                // Abgelehnt are not read on this path.
                if (!Checked)
                {
                    return "unvollständig";
                }
                else
                {
                    return "vollständig";
                }
            }

        }
    }

    /// <summary>
    /// Red marks mandatory items missing or rejected, amber submitted and awaiting review, green
    /// checked; optional missing items stay unstyled.
    /// </summary>
    public string RowClass
    {
        get
        {
            // RowClass does not test UploadIntern, so an internal item still gets a row class from
            // the other flags.
            if (Checked)
            {
                return "k-text-success";
            }
            else
            {
                if (Pflicht)
                {
                    if (!Eingereicht || Abgelehnt)
                    {
                        return "k-text-error";
                    }
                    else
                    {
                        return "k-text-warning";
                    }
                }
                else
                {
                    // Example: an optional item with Eingereicht true and Abgelehnt false gives
                    // "k-text-warning". With Abgelehnt true it falls back to an empty class.
                    if (!Eingereicht || Abgelehnt)
                    {
                        return "";
                    }
                    else
                    {
                        return "k-text-warning";
                    }
                }
            }
        }
    }
}

public class ZulassungswegItem
{
    public int Id { get; set; }
    public string Bezeichnung { get; set; }
    public string Beschreibung { get; set; }
    /// <summary>
    /// ImmatrikulationOtherHS is a plain flag, and nothing in this file reads it.
    /// </summary>
    public bool ImmatrikulationOtherHS { get; set; }
}
