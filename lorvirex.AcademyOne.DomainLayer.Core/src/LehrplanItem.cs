/// <summary>
/// Hold one curriculum row and one elective row as plain property bags; LehrplanItem keeps PT as
/// text with an optional MinPT/MaxPT range, while WahlmodulItem keeps PT as a number.
/// </summary>
public class LehrplanItem
{
    public string Gruppe { get; set; }
    public string ModulName { get; set; }

    public string? CssClass { get; set; }
    public int Semester { get; set; }

    public double? Creditpoints { get; set; }
    public int? MinPT { get; set; }
    public int? MaxPT { get; set; }

    public string? PT { get; set; }
}

public class WahlmodulItem
{
    public string Gruppe { get; set; }
    public string ModulName { get; set; }

    public double? Creditpoints { get; set; }
    public int? PT { get; set; }
    public int? Ranking { get; set; }

    /// <summary>
    /// Turns an unset PT into an empty string instead of null, while PT 5 gives "5".
    /// </summary>
    public string PTAsString
    {
        get
        {
            if (this.PT != null)
            {
                return this.PT.ToString();
            }
            else return "";
        }
          
    }
}
