/*
 * Describes one dated session of a seminar unit and derives display strings from its times, venue,
 * lecturers and capacity. Every derived property is recomputed on each read. They return empty
 * text or a placeholder when the start time, end time or venue is missing.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung
{
    public class SeminarEinheitDetailViewModel
    {
        public int? Angemeldet { get; set; }
        public string? Aufzeichnung { get; set; }

        public DateTime? Bis { get; set; }

        public int? MaxTeilnehmer { get; set; }

        /// <summary>
        /// Missing counts are treated as zero and the result is floored at zero. For example, 12
        /// places with 15 registered gives 0, and no maximum set gives 0.
        /// </summary>
        public int FreiePlaetze => Math.Max((MaxTeilnehmer ?? 0) - (Angemeldet ?? 0), 0);

        public List<DozentenViewModel> Dozenten { get; set; } = new List<DozentenViewModel>();
        public bool DatumBestaetigt { get; set; }

        /// <summary>
        /// Requires both counts to be present. A lifted comparison with null yields false, so an
        /// unset capacity never counts as full, while 10 registered of 10 does.
        /// </summary>
        public bool IsVoll => Angemeldet >= MaxTeilnehmer && Angemeldet.HasValue && MaxTeilnehmer.HasValue;

        public int? OrtId { get; set; }
        public int SeminarEinheitId { get; set; }
        public int SeminarEinheitDetailId { get; set; }
        public SeminarOrtViewModel? SeminarOrt { get; set; }
        public string? Titel { get; set; }
        /// <summary>
        /// Uses the current culture's short date and short time patterns.
        /// </summary>
        public string UhrzeitBeginn => Von == null ? string.Empty : $"{Von.Value:d}, {Von.Value:t}";

        public string? Url { get; set; }
        public DateTime? Von { get; set; }
        public string ZeitraumVon => !Von.HasValue ? string.Empty : Von.Value.ToLongDateString() + ", " + Von.Value.ToShortTimeString();
        public string ZeitraumVonBis => Von == null || Bis == null ? string.Empty : $"{Von.Value.ToLongDateString()}, {Von.Value.ToShortTimeString()}-{Bis.Value.ToShortTimeString()}";
        /// <summary>
        /// Requires both Von and Bis. The date uses a fixed two-digit year such as 03.05.24, while
        /// the times follow the culture's short time pattern.
        /// </summary>
        public string ZeitraumVonBisShort => Von == null || Bis == null ? string.Empty : $"{Von.Value.ToString("dd.MM.yy")}, {Von.Value.ToShortTimeString()}-{Bis.Value.ToShortTimeString()}";

        public string DozentenListe => Dozenten == null ? "" : string.Join(", ", Dozenten.Select(d => d.VollerName).ToList());

        /// <summary>
        /// Without a start time only the title is returned, and it may be null.
        /// </summary>
        public string TitelMitUhrzeit => !Von.HasValue ? Titel : ZeitraumVonBis + " Uhr - " + Titel;

        /// <summary>
        /// With a start time but no venue, string concatenation turns the null into empty text, so
        /// the result ends right after the dash.
        /// </summary>
        public string OrtMitUhrzeit => !Von.HasValue ? SeminarOrt?.Ort ?? "" : UhrzeitBeginn + " Uhr - " + SeminarOrt?.Ort;

        public string OrtMitMonat => !Von.HasValue ? SeminarOrt?.Ort ?? "" : Von.Value.ToString("MMMM yy") + " - " + SeminarOrt?.Ort;

        public string UhrzeitMitFreiePlaetze => !Von.HasValue ? $"{FreiePlaetze} freie Plätze" : $"{Von.Value:t} Uhr - {FreiePlaetze} freie Plätze";
        /// <summary>
        /// Returns N. N. when no venue is assigned.
        /// </summary>
        public string OrtsAngabe => SeminarOrt == null ? "N. N." : SeminarOrt.VolleAnschrift;
        public string Lernzielname { get; set; }
        public List<Guid> ExcludeModulIds { get; set; } = new List<Guid>();
    }
}
