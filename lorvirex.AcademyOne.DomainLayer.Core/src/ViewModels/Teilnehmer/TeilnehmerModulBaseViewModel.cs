/*
 * Holds one participant's module record for display and derives display values from the stored
 * fields. These include a cycle flag from the expiry date, a badge CSS class from the module type
 * number, and a semester label from the start date. It also gives the title with an optional code
 * and a school grade text from the numeric grade. FillPraxisbericht, its only method, builds the
 * practice report editor link from a base URL and an escaped key.
 */
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerModulBaseViewModel
    {
        public Guid TeilnehmerModulId { get; set; }
        public string? Abschluss { get; set; }
        public string? AbschlussFrau { get; set; }
        public string? AbschlussMann { get; set; }
        public bool Anerkannt { get; set; }
        public bool HatPraxisBericht { get; set; }
        /// <summary>
        /// True whenever an expiry date is set, whatever its value.
        /// </summary>
        public bool IsZyklischesModul => ModulAblaufdatum.HasValue;
        /// <summary>
        /// DateTime.Today is midnight, so a start date carrying a later time of today only counts
        /// from tomorrow; recognised modules never count.
        /// </summary>
        public bool LernzieldatumErreicht => !Anerkannt && ModulStartDatum <= DateTime.Today;
        public DateTime? ModulAblaufdatum { get; set; }
        public Guid ModulId { get; set; }
        public string ModulTitel { get; set; }
        public string ModulTyp { get; set; }
        public int ModulTypId { get; set; }
        /// <summary>
        /// Numbers without a matching enum member still cast and fall to the default badge below.
        /// </summary>
        public ModulTyp ModulTypEnum => (ModulTyp)ModulTypId;

        public string ModulTypBadgeCss
        {
            get
            {
                // Seminarmgm and Webinar share the primary badge, and any other or unknown type
                // gets the secondary one.
                return ModulTypEnum switch
                {
                    Models.Core.Enums.ModulTyp.Seminarmgm or Models.Core.Enums.ModulTyp.Webinar => "badge k-bg-primary",
                    Models.Core.Enums.ModulTyp.Lernmodul => "badge k-bg-tertiary",
                    Models.Core.Enums.ModulTyp.Seminar => "badge k-bg-warning",
                    _ => "badge k-bg-secondary"
                };
            }
        }

        public string ModulCode { get; set; }
        public DateTime ModulStartDatum { get; set; }
        public double? Note { get; set; }
        public bool? OffeneEvaluation { get; set; }
        public bool PraxisBerichtBestanden { get; set; }
        public DateTime? PraxisBerichtEingereicht { get; set; }
        public string? PraxisBerichtEditorUrl { get; set; }
        public DateTime? PrintZertifikat { get; set; }
        public DateTime? PrintLizenz { get; set; }
        public DateTime? PrintZeugnis { get; set; }
        public double? Punkte { get; set; }
        /// <summary>
        /// April to September is summer semester, otherwise winter, e.g. start 2023-11 gives "WS
        /// 23/24", and start 2024-02 also gives "WS 23/24" because the running winter semester is used.
        /// </summary>
        public string Semester => (ModulStartDatum.Month >= 4 && ModulStartDatum.Month < 10) ? $"SS {ModulStartDatum:yy}" : $"WS {(ModulStartDatum.Month < 4 ? ModulStartDatum.Year - 1 : ModulStartDatum.Year) % 100:00}/{(ModulStartDatum.Month < 4 ? ModulStartDatum.Year : ModulStartDatum.Year + 1) % 100:00}";

        public string ModulNameMitCode
        {
            get
            {
                // Title "Statistik" with code "ST1" gives "Statistik | ST1"; a null or empty code
                // leaves only the title.
                return ModulTitel + (!string.IsNullOrEmpty(ModulCode) ? $" | {ModulCode}" : string.Empty);
            }
        }

        public string? SchulNote
        {
            get
            {
                // The grade is narrowed to float, rounded, then turned into grade text; no grade
                // gives null rather than text.
                return Note == null ? null : Common.Notenberechnung.GetSchulNoteTextFromErgebnis(Common.Notenberechnung.RoundNote((float)Note));
            }
        }

        public int Downloads { get; set; }

        /// <summary>
        /// Sets the online editor link of an open practice report: the editor's base URL followed
        /// by the encrypted key of student, course and participant module.
        /// </summary>
        public void FillPraxisbericht(string schluessel, string editorBaseUrl)
        {
            // The key is percent-encoded so characters such as '+', '/' or '=' survive in the
            // link; the base URL is used verbatim and must end where the key belongs.
            PraxisBerichtEditorUrl = editorBaseUrl + Uri.EscapeDataString(schluessel);
        }
    }
}
