using lorvirex.AcademyOne.DomainLayer.Core.Common;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Klausurgenerierung;

/// <summary>
///     ViewModel um Fragen in der Klausurgenerierung zu verwalten.
/// </summary>
public class KlausurFrageViewModel
{
    /// <summary>
    ///     Der Name der Frage.
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    ///     Die Fragenkatalogzuordnung der Frage.
    /// </summary>
    public string Katalogname { get; set; } = string.Empty;

    /// <summary>
    ///     Der Name der Frage im Text-Format ohne HTML-Elemente.
    /// </summary>
    public string FrageContent => HtmlHelper.HtmlToPlainText(Name);

    /// <summary>
    ///     Die Liste an Antworten auf die Frage, falls vorhanden.
    /// </summary>
    public List<AntwortViewModel> Antworten { get; set; } = [];

    /// <summary>
    ///     Die Frage-Id.
    /// </summary>
    public int? Frage { get; set; }

    /// <summary>
    ///     Die Library-Id.
    /// </summary>
    public int? LibraryId { get; set; }

    /// <summary>
    ///     Das Ranking der Frage.
    /// </summary>
    public int? Ranking { get; set; }

    /// <summary>
    ///     Die Schwierigkeitsstufe der Frage.
    /// </summary>
    public int? Difficulty { get; set; }

    /// <summary>
    ///     Die Schwierigkeitsstufe der Frage als Text-Format.
    /// </summary>
    public string DifficultText
    {
        get
        {
            switch (Difficulty)
            {
                // Points are cast to int for the label, truncating fractions: 2.5 points shows as
                // "(2P)", while PointText would show "2.5P".
                case 1: return $"Leicht{Environment.NewLine}({(Punkte != null ? ((int)Punkte).ToString() : "-")}P)";
                case 2: return $"Mittel{Environment.NewLine}({(Punkte != null ? ((int)Punkte).ToString() : "-")}P)";
                case 3: return $"Schwer{Environment.NewLine}({(Punkte != null ? ((int)Punkte).ToString() : "-")}P)";
                // Any difficulty outside 1 to 3, including null, gives an empty label.
                default: return string.Empty;
            }
        }
    }

    /// <summary>
    ///     Die Punkte die diese Frage einbringt
    /// </summary>
    public decimal? Punkte { get; set; }

    /// <summary>
    ///     Die Punkte die diese Frage einbringt als Text-Format.
    /// </summary>
    public string PointText => Punkte == null ? "-" : $"{Punkte.Value}" + "P";

    /// <summary>
    ///     Schaltet die Frage frei zum Verwenden.
    /// </summary>
    public bool Freigabe { get; set; }

    /// <summary>
    ///     Gibt an, ob die Frage eine "Pflichtantwort" hat.
    /// </summary>
    public bool Pflichtfrage { get; set; }

    /// <summary>
    ///     Ein Byte[] welcher eine Grafik / ein Bild enthalten kann.
    /// </summary>
    public byte[]? Bild { get; set; }

    /// <summary>
    ///     Die Antworten der Frage im Text-Format.
    /// </summary>
    public string AntwortenText
    {
        get
        {
            var result = $"Antworten:{Environment.NewLine}{Environment.NewLine}";

            // With no answers the header alone is returned, not an empty string.
            if (Antworten != null)
            {
                // Each answer gets a trailing comma, including the last; a null answer text adds
                // just the comma.
                Antworten.ForEach(x => result = result + x.Antwort + @"," + Environment.NewLine);
            }

            return result;
        }
    }

    /// <summary>
    ///     Die Gruppe im Fragenkatalog.
    /// </summary>
    public int? QuestionGroup { get; set; }

    /// <summary>
    ///     Die Punkte der Gruppe in der Question Group.
    /// </summary>
    public decimal? GroupPoints
    {
        get
        {
            // When group entries exist their points replace this question's own Punkte; missing
            // group points count as 0, e.g. 2, null and 3 give 5.
            if (KlausurQuestionGroup.Count > 0)
            {
                return KlausurQuestionGroup.Sum(s => s.Points.GetValueOrDefault());
            }
            
            // Without group entries the question's own points are used, and may be null.
            return Punkte;
        }
    }

    /// <summary>
    ///     Anzahl der Elemente in der Question Group
    /// </summary>
    public int? GroupCount => KlausurQuestionGroup.Count > 0 ? KlausurQuestionGroup.Count : 1;

    /// <summary>
    ///     Die GroupID der QuestionGroup
    /// </summary>
    public int? GroupID => KlausurQuestionGroup.Count > 0 ? KlausurQuestionGroup.First().GroupID : Frage;

    /// <summary>
    ///     Die Fragen-ID's der AG
    /// </summary>
    public List<int> GroupQuestionIDs => KlausurQuestionGroup.Where(s => s.QuestionID.HasValue)
        .Select(x => x.QuestionID.GetValueOrDefault()).ToList();

    /// <summary>
    ///     Der Punkte-Schlüssel für Gruppen
    /// </summary>
    public List<KlausurQuestionGroupViewModel> KlausurQuestionGroup { get; set; } = [];

    /// <summary>
    ///     Letztes Verwendungsdatum
    /// </summary>
    public DateTime? Verwendungsdatum { get; set; }

    /// <summary>
    ///     Das Ranking der der Library.
    /// </summary>
    public int? LibraryRanking { get; set; }
}
