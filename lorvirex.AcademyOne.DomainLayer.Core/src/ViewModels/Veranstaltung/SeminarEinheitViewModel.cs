/*
 * Presents one seminar unit for display. Most members are plain data, and the computed properties
 * turn dates, place, form and related lists into the text and flags a view needs. Several of them
 * read the current clock, so their results change from day to day. The place texts fall back to
 * "N. N." until the place is released and loaded. The form checks cast SeminarFormId to the
 * SeminarFormen enum. The lecturer, script and detail lists start empty, while participants,
 * ratings and qualifications may stay null.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung
{
    public class SeminarEinheitViewModel
    {
        /// <summary>
        /// Adds the remaining days to today's date, not to the unit's start. A null day count adds
        /// 0, so the deadline then shows today's date in dd.MM.yy.
        /// </summary>
        public string Anmeldefrist => $"{DateTime.Now.AddDays(AnzahlTageBisAnmeldefristVorbei.GetValueOrDefault()).ToString("dd.MM.yy")}";

        public int? AnzahlTageBisAnmeldefristVorbei { get; set; }

        public string Aufzeichnung { get; set; }

        /// <summary>
        /// Eine Einheit kann mehrere Aufzeichnungen haben
        /// </summary>
        public List<string> Aufzeichnungen => !string.IsNullOrWhiteSpace(Aufzeichnung) ?
            Aufzeichnung.Split(",", StringSplitOptions.RemoveEmptyEntries).ToList() :
            new List<string>();
        public bool AufzeichnungenVisible { get; set; }

        public string Bemerkung { get; set; }

        public bool BemerkungAnzeigen { get; set; }

        public string Beschreibung { get; set; }

        public bool BeschreibungAnzeigen { get; set; }

        public string BezeichnungExtern { get; set; }

        public bool BuchbarNurUnterlagenGesperrt { get; set; }

        public DateTime? Bis { get; set; }

        public bool CanEvaluate { get; set; }

        public int? CountTeilnehmer { get; set; }

        public int? CountSkripte { get; set; }

        public string DatumsAngabe
        {
            get
            {
                var termin = "";

                // A null Bis never equals Von.Date, so it takes this branch too; the last return
                // then replaces that half-empty range with the plain start date.
                if (Von.Date != Bis?.Date)
                {
                    termin = $"{Von:dd.MM} - {Bis:dd.MM.yy}";
                }
                else
                {
                    termin = Von.ToShortDateString(); 
                }

                // This check comes after the range is built, so an unreleased unit always shows
                // only month and year, whatever Bis holds.
                if (!Freigabe)
                {
                    return $"{Von: MMM yy}";
                }

                return Bis != null ? termin : Von.ToShortDateString();
            }
        }

        /// <summary>
        /// A null SeminarOrt leaves the place empty between the comma and the dash. The deadline
        /// part follows the same today-plus-days rule as Anmeldefrist.
        /// </summary>
        public string DatumOrtAnmeldeFrist => $"{Von:dd.MM.yy}" +
            $", {SeminarOrt?.Ort} - Anmeldefrist: {DateTime.Now.AddDays(AnzahlTageBisAnmeldefristVorbei.GetValueOrDefault()).ToString("dd.MM.yy")}";

        public List<DozentenViewModel> Dozenten { get; set; } = new();

        /// <summary>
        /// Joins the full names with a bare comma and no space, and an empty list gives an empty
        /// string.
        /// </summary>
        public string DozentenListe => Dozenten.Any() ? string.Join(",", Dozenten.Select(d => d.VollerName).ToList()) : "";

        public bool Evaluation { get; set; }

        public List<EvaluationViewModel> EvaluationItems { get; set; }

        public bool Freigabe { get; set; }

        public bool HasDokumente => SeminarOrt?.Dokumente?.Any() ?? false;

        public bool HasDozenten => Dozenten.Any();

        public bool HasQualifikationen => Qualifikationen == null ? false : Qualifikationen.Any();

        /// <summary>
        /// Unlike the checks around it, this one has no null guard, so it relies on Skripte keeping
        /// its initial empty list.
        /// </summary>
        public bool HasSkripte => Skripte.Any();

        public bool HasTeilnehmer => Teilnehmer == null ? false : Teilnehmer.Any();

        public bool HasTeilnehmerRatings => TeilnehmerRatings == null ? false : TeilnehmerRatings.Any();

        public bool IsZoomVeranstaltung
        {
            get
            {
                if (string.IsNullOrEmpty(ZoomUserId))
                {
                    return false;
                }

                // Needs both a ZoomUserId and a link that contains "zoom" in any letter case; a
                // null link gives false.
                return WebinarLink?.ToLower().Contains("zoom") ?? false;
            }
        }

        /// <summary>
        /// True for every form except Online and Webcast, including numbers that are outside the
        /// enum.
        /// </summary>
        public bool IsZoomAufzeichnungSeminarFormOk => SeminarFormId != (int)SeminarFormen.Online && SeminarFormId != (int)SeminarFormen.Webcast;

        public bool IsEvaluationSeminarFormOk => 
            SeminarFormId == (int)SeminarFormen.Praesenz ||
            SeminarFormId == (int)SeminarFormen.Webinar ||
            SeminarFormId == (int)SeminarFormen.Webcast;

        public int? MaxTeilnehmer { get; set; }

        public bool OrtFreigabe { get; set; }

        public int? OrtId { get; set; }

        public string OrtsAngabe
        {
            get
            {
                // Needs both the release flag and a loaded place; otherwise "N. N." is shown, and
                // OrtsName below follows the same rule.
                if (OrtFreigabe && SeminarOrt != null)
                {
                    return SeminarOrt.VolleAnschrift;
                }

                return "N. N.";
            }
        }

        public string OrtsName
        {
            get
            {
                if (OrtFreigabe && SeminarOrt != null)
                {
                    return SeminarOrt.Ort;
                }

                return "N. N.";
            }
        }

        public List<TeilnehmerQualiViewModel> Qualifikationen { get; set; }

        public int SeminarEinheitId { get; set; }

        public SeminarFormen SeminarForm => (SeminarFormen)SeminarFormId;

        public int SeminarFormId { get; set; }

        public List<SeminarEinheitDetailViewModel> SeminarDetails { get; set; } = new();

        public bool PruefungsEinheit { get; set; }

        public bool PruefungVoll { get; set; }

        /// <summary>
        /// Holds the four forms whose web link may be shown; ShowUrls also needs a non-blank
        /// WebinarLink.
        /// </summary>
        public List<SeminarFormen> SeminarFormenMitWebUrls { get; set; } = new()
        {
            SeminarFormen.Webinar,
            SeminarFormen.Hybrid,
            SeminarFormen.Webcast,
            SeminarFormen.Online
        };

        public bool ShowUrls => SeminarFormenMitWebUrls.Contains(SeminarForm) && !string.IsNullOrWhiteSpace(WebinarLink);

        public List<SeminarSkripteViewModel> Skripte { get; set; } = new();

        public int SeminarTemplateId { get; set; }

        public int? StandardDozentId { get; set; }

        public SeminarOrtViewModel SeminarOrt { get; set; }

        public List<TeilnehmerListeViewModel> Teilnehmer { get; set; }

        public List<TeilnehmerRatingViewModel> TeilnehmerRatings { get; set; }

        public List<BaseTeilnehmer> TeilnehmerToAdd { get; set; }

        public bool TerminFreigabe { get; set; }

        public string Titel { get; set; }

        /// <summary>
        /// Defaults to DateTime.MaxValue, so an unset start sorts after any real date and prints as
        /// that maximum.
        /// </summary>
        public DateTime Von { get; set; } = DateTime.MaxValue;

        public string WebinarLink { get; set; }

        public string ZoomUserId { get; set; }
    }
}
