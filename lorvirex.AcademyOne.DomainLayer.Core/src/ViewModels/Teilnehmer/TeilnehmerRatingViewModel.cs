/*
 * Models a participant's rating as a list of answers, where numeric answers count as scores and
 * all others as comments. The rating derives the average score rounded to two places, the first
 * comment, the answer count and a CSS class from the average.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
public class TeilnehmerRatingAntwortViewModel
{
    public int Id { get; set; }
    public string? Frage { get; set; }
    public string? Antwort { get; set; }
    /// <summary>
    /// Only whole-number text parses, so "4.5", free text or null becomes a comment rather than a
    /// score.
    /// </summary>
    public double? Bewertung => int.TryParse(Antwort, out var result) ? result : null;
    public bool IsKommentar => !Bewertung.HasValue;
}

public class TeilnehmerRatingViewModel
{
    public int Id { get; set; }    
    public string? ForeignKey { get; set; }
    public DateTime? Datum { get; set; }
    public DateTime? BezugsDatum { get; set; }
    public string Titel { get; set; }
    public bool HatKommentar => Ratings.Any(r => r.IsKommentar);

    /// <summary>
    /// Gives the first comment's text, or an empty string when no answer is a comment.
    /// </summary>
    public string? Kommentar => HatKommentar ? Ratings.First(r => r.IsKommentar).Antwort : string.Empty;

    public double AverageBewertung
    {
        get
        {
            // Without any score the average is 0, which maps to "danger".
            if (!Ratings.Any(a => a.Bewertung.HasValue))
                return 0;
            // Scores 5, 4 and 4 average 4.333, which rounds to 4.33 and maps to "info".
            return Math.Round(Ratings.Where(r => r.Bewertung.HasValue).Average(r => r.Bewertung.Value), 2);
        }
    }

    public int CountRating => Ratings.Count;
    public string RatingCssClass => GetCssClassFromRating(AverageBewertung);

    public static string GetCssClassFromRating(double value)
        => value switch
        {
            >= 4.5 => "success",
            >= 4 => "info",
            >= 3 => "warning",
            _ => "danger",
        };
    public List<TeilnehmerRatingAntwortViewModel> Ratings { get; set; } = [];
}
