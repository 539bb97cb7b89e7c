/*
 * Holds one participant's performance record for a module and derives status and display values
 * from its stored fields. Later attempts are kept in Versuche, while the record's own Bewertung
 * serves as the first attempt. AngetreteneVersuche feeds BewertungLetzterVersuch, which in turn
 * feeds IsBestanden, Note and CanDelete. NotenschluesselId selects the grading scale. Enum ids
 * become nullable enums that are null when undefined.
 */
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
public class TeilnehmerLeistung
{
    /// <summary>
    /// Datum der Veranstaltung wann spätestens die Leistung abgegeben werden muss (siehe Einsendearbeit)
    /// </summary>
    public DateTime? AbgabeDatum { get; set; }

    /// <summary>
    /// Frist für die Abgabe (siehe Einsendearbeit)
    /// </summary>
    public DateTime? AbgabeFrist { get; set; }

    public bool Abgesagt { get; set; }

    public bool Angemeldet { get; set; }

    /// <summary>
    /// Counts the first attempt plus every entry of Versuche that has a Bewertung, and is null when
    /// Versuch is null. Example: Versuch set and Versuche holding one graded and one ungraded entry
    /// gives 1 + 1 = 2.
    /// </summary>
    public int? AngetreteneVersuche
    {
        get
        {
            return this.Versuch is null
                ? null
                : Versuche?.Count(v => v.Bewertung is not null) + 1;
        }
    }

    public LzArbeitsschritt Arbeitsschritt
    {
        get
        {
            if (this == null)
            {
                return LzArbeitsschritt.Offen;
            }

            // The checks run in this order for a reason. A submission with a type and a date but
            // no receipt date is reported as Eingereicht before the receipt test below can report
            // it as Offen. After receipt, a missing KorrekturDatum means Eingegangen; otherwise
            // the result is Korrigiert.
            if (EinreichnugsTyp != null
                && EingangsDatum == null
                && EinreichungsDatum != null)
            {
                return LzArbeitsschritt.Eingereicht;
            }

            if (EingangsDatum == null)
            {
                return LzArbeitsschritt.Offen;
            }

            if (KorrekturDatum == null)
            {
                return LzArbeitsschritt.Eingegangen;
            }

            return LzArbeitsschritt.Korrigiert;
        }
    }

    public bool Bestanden { get; set; }

    public float? Bewertung { get; set; }

    public int? BewertungLetzterVersuch
    {
        get
        {
            // For a record with a ModulLzDetailId that is not passed, the grade stays hidden until
            // more than two attempts are counted. A null count also hides it, because null > 2 is
            // false. Example: two attempts without a pass give null, while three give the latest
            // grade.
            if (ModulLzDetailId != null && !Bestanden && !(AngetreteneVersuche > 2))
            {
                return null;
            }

            // Takes the Bewertung of the highest-numbered graded attempt and otherwise falls back
            // to the record's own Bewertung. The cast to int drops the fraction, so 67.8 becomes
            // 67.
            var lastBewertung = Versuche?.OrderBy(v => v.Versuch).LastOrDefault(v => v.Bewertung != null)?.Bewertung;

            return lastBewertung != null ? (int?)lastBewertung : (int?)Bewertung;
        }
    }

    public bool Buchbar { get; set; }

    /// <summary>
    /// Deletion needs all four conditions: registered and not passed, not a Fachtest, a set
    /// DatumVeranstaltung, and Buchbar.
    /// </summary>
    public bool CanDelete
    {
        get
        {
            var isModulAbgeschlossen = Angemeldet && IsBestanden == false;
            var isFachtest = LeistungsArt != null && LeistungsArt == LeistungsArten.Fachtest;
            var isLebendigesLZ = DatumVeranstaltung != null;
            return isModulAbgeschlossen && !isFachtest && isLebendigesLZ && Buchbar;
        }
    }

    public DateTime? DatumBis { get; set; }

    public bool DatumFreigabe { get; set; }

    public DateTime? DatumVeranstaltung { get; set; }

    public DateTime? DatumVon { get; set; }

    public string Datum
    {
        get
        {
            // Without DatumFreigabe the text is "N. N."; with it but no DatumVon the result is
            // empty. A start hour above 0 selects the formats that include times, so a start at
            // midnight shows dates only.
            if (DatumFreigabe)
            {
                if (DatumVon != null && DatumBis != null)
                {
                    // On the same calendar day, 05.03.24 from 09:00 to 12:00 gives "05.03.24
                    // 09:00-12:00 Uhr". Different days repeat the full date on both sides.
                    if (((DateTime)DatumVon).Date == ((DateTime)DatumBis).Date)
                    {
                        return ((DateTime)DatumVon).Hour > 0
                            ? $"{DatumVon.Value:dd.MM.yy HH:mm}-{DatumBis.Value:HH:mm} Uhr"
                            : $"{DatumVon.Value:dd.MM.yy}";
                    }
                    else
                    {
                        return ((DateTime)DatumVon).Hour > 0
                            ? $"{DatumVon.Value:dd.MM.yy HH:mm} Uhr - {DatumBis.Value:dd.MM.yy HH:mm} Uhr"
                            : $"{DatumVon.Value:dd.MM.yy} - {DatumBis.Value:dd.MM.yy}";
                    }
                }
                else if (DatumVon != null)
                {
                    return ((DateTime)DatumVon).Hour > 0
                        ? $"{DatumVon.Value:dd.MM.yy HH:mm} Uhr"
                        : $"{DatumVon.Value:dd.MM.yy}";
                }
            }
            else
            {
                return "N. N.";
            }

            return "";
        }
    }

    public int Gewichtung { get; set; }

    public bool? HasDocument { get; set; }

    public bool? HasMultiUploadDocument { get; set; }

    public bool? HasAufgabenstellung
    { get; set; }

    public string? EditorUrl { get; set; }

    public DateTime? EingangsDatum { get; set; }

    public DateTime? EinreichungsDatum { get; set; }

    public string? EinreichnugsTyp { get; set; }

    public bool EndnotenRelevant { get; set; }

    public int Erforderlich { get; set; }

    public float? Ergebnis
    {
        get
        {
            // Only the exact Typ strings "Klausur" and "Einsendearbeit" yield the Bewertung; every
            // other type gives null.
            return Typ is "Klausur" or "Einsendearbeit" ? Bewertung : null;
        }
    }

    public bool IsBestanden
    {
        get
        {
            // For an endnote-relevant record, the last grade decides: it must be above 4 for
            // NotenschluesselId 1 and at least 50 for any other key, and a null grade fails.
            // Otherwise the stored Bestanden flag decides.
            return NotenschluesselId == 1 ? EndnotenRelevant ? BewertungLetzterVersuch > 4 : Bestanden : EndnotenRelevant ? BewertungLetzterVersuch >= 50 : Bestanden;
        }
    }

    public bool InklusiveNichtBestandene { get; set; }

    public bool? IsOnlinePruefung { get; set; }

    public DateTime? KorrekturDatum { get; set; }

    public string KursKey { get; set; }

    public int? LeistungsArtId { get; set; }

    public DateTime? LzDatum { get; set; }

    public int LZID { get; set; }

    /// <summary>
    /// Starts at 1 unless set.
    /// </summary>
    public int? UploadTyp 
    {
        get; set;
    } = 1;
    public string Modul { get; set; }

    public Guid ModulId { get; set; }

    public DateTime? ModulStartDatum { get; set; }

    public int? ModulLzDetailId { get; set; }

    public bool ModulVorausSetzungerfuellt { get; set; }

    public string Nachname { get; set; }

    public bool NichtBestanden { get; set; }

    public string Note
    {
        get
        {
            // NotenschluesselId 1 uses the school-grade text. Other keys convert points with
            // GetHochschulNoteFromPunkte and format the result to one decimal place in the current
            // culture. With no last grade the result is an empty string.
            return NotenschluesselId == 1 ? BewertungLetzterVersuch != null ? Common.Notenberechnung.GetSchulNoteTextFromErgebnis(BewertungLetzterVersuch.Value) : string.Empty : BewertungLetzterVersuch != null ? Common.Notenberechnung.GetHochschulNoteFromPunkte(BewertungLetzterVersuch.Value).ToString("F1") : string.Empty;
        }
    }

    public int NotenschluesselId { get; set; }

    public string Semester
    {
        get
        {
            // January to March belong to the winter term that began the year before, April to
            // September to the summer term, and October to December to the winter term ending the
            // next year. Example: February 2024 gives "WS 23/24" and November 2024 gives "WS
            // 24/25".
            return ModulStartDatum != null ? ((DateTime)ModulStartDatum).Month switch
            {
                >= 1 and <= 3 => $"WS {((DateTime)ModulStartDatum).AddYears(-1).ToString("yy")}/{ModulStartDatum?.ToString("yy")}",

                >= 4 and <= 9 => $"SS {ModulStartDatum?.ToString("yy")}",
                _ => $"WS {ModulStartDatum?.ToString("yy")}/{((DateTime)ModulStartDatum).AddYears(1).ToString("yy")}",
            } : string.Empty;
        }
    }

    public string OnlinePruefungLink { get; set; }

    public string PruefsterToken { get; set; }

    public ViewModels.Veranstaltung.SeminarEinheitDetailViewModel SeminarEinheitDetail { get; set; }

    public int? SeminarTemplateId { get; set; }

    public int? SeminarEinheitId { get; set; }
      

    public bool ShowHinweisBuchung { get; set; }

    public int Studid { get; set; }

    public string Studiengang { get; set; }

    public int? StudiumLzDatumId { get; set; }

    public int? StudiumLzId { get; set; }

    public bool Teilgenommen { get; set; }

    public string Teilnehmer
    {
        get
        {
            // Uses the same Studid-KursKey format as BaseTeilnehmer.StudidKurskey.
            return $"{Studid}-{KursKey}";
        }
    }

    public string Titel { get; set; }

    public string Thema { get; set; }

    public string Typ { get; set; }

    /// <summary>
    /// Forms that count as having a document; IsLernzielformWithDokument reads this list.
    /// </summary>
    private List<Lernzielform> lernzielformsWithDokument { get; set; } = new()
    {
        Lernzielform.Onlineaufgabe,
        Lernzielform.Onlinepruefung,
        Lernzielform.Einsendearbeit,
        Lernzielform.Fachtest,
        Lernzielform.Klausur,
        Lernzielform.Fallstudie,
        Lernzielform.Hausarbeit
    };

    public int LernzielformId { get; set; }

    public Lernzielform? LernzielForm
    {
        get
        {
            // An id that Lernzielform does not define gives null instead of an out-of-range enum
            // value.
            return Enum.IsDefined(typeof(Lernzielform), LernzielformId) ? (Lernzielform)LernzielformId : null;
        }
    }

    public LeistungsArten? LeistungsArt
    {
        get
        {
            // A null LeistungsArtId is checked as 0, so the result then depends on whether 0 is a
            // defined LeistungsArten value.
            return Enum.IsDefined(typeof(LeistungsArten), LeistungsArtId ?? 0) ? (LeistungsArten)(LeistungsArtId ?? 0) : null;
        }
    }

    public bool IsLernzielformWithDokument
    {
        get
        {
            // An undefined form is mapped to UNBEKANNT, which is not in the list, so the result is
            // false.
            return lernzielformsWithDokument.Contains(LernzielForm ?? Lernzielform.UNBEKANNT);
        }
    }

    public int? Versuch { get; set; }

    public string VollerName
    {
        get
        {
            return Vorname + " " + Nachname;
        }
    }

    public string Vorname { get; set; }

    public int? VoterId { get; set; }

    public int? WorkShopId { get; set; }

    public List<TeilnehmerVersuch> AngetreteneVersucheMitErstVersuch
    {
        get
        {
            // Keeps only the graded attempts. When Versuche is empty, nothing is added and an
            // empty list is returned.
            var angetreteneVersuche = Versuche.Where(s => s.Bewertung != null).ToList();

            // The first attempt is built from the record's own Bewertung and NotenschluesselId and
            // placed at index 0.
            if (Versuche.Count > 0)
            {
                // add first attempt manually
                angetreteneVersuche.Insert(0, new TeilnehmerVersuch() { Versuch = 1, Bewertung = Bewertung, NotenschluesselId = NotenschluesselId });

                // combine the IdVersuch from warte version with the new angetretene version to get the reference to the document
                for (int i = 0; i < angetreteneVersuche.Count; i++)
                {
                    // Document ids are matched by position, not by attempt number: entry i takes
                    // Versuche[i].IdVersuch, and positions past the end of Versuche get 0.
                    // Example: three Versuche with one graded give a list of two, with ids taken
                    // from Versuche[0] and Versuche[1].
                    angetreteneVersuche[i].VersuchIdForDocument = Versuche.Count <= i ? 0 : Versuche[i].IdVersuch;
                }

            }

            return angetreteneVersuche;
        }
    }

    public List<TeilnehmerVersuch> Versuche { get; set; } = new List<TeilnehmerVersuch>();

    public bool? Abgabefristmitstart { get; set; }

    public bool? Mahnfristmitstart { get; set; }

    public DateTime? ReopenDatum { get; set; }

    public DateTime? AlternativerStart { get; set; }

    public DateTime? Erstellungsdatum { get; set; }

    public int? DaystoConditionToUnexcused { get; set; }
}
