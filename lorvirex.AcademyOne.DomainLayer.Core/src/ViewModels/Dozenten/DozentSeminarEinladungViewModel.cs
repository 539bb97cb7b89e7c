/*
 * Describes one seminar invitation sent to a lecturer and builds two display strings from its raw
 * fields. The first is a location line that joins the venue name with address parts, and the
 * second is a compact date or time range in German notation ending in Uhr.
 */
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

/// <summary>
/// ViewModel Klasse für eine Dozenten Einladung
/// </summary>
#pragma warning disable CS1591 // Keine XML-Kommentare für Public Prop nötig
public class DozentSeminarEinladungViewModel
{
    public int SeminarDozEinladungId { get; set; }

    public int SemEinheitId { get; set; }

    public SeminarFormen SeminarForm { get; set; }

    public string? NameExtern { get; set; }
    public string? Name { get; set; }
    public string? Strasse { get; set; }
    public string? PLZ { get; set; }
    public string? Ort { get; set; }

    public string? Titel { get; set; }

    public DateTime? DatumVon { get; set; }

    public DateTime? DatumBis { get; set; }

    public int EinladungTyp { get; set; }

    public int? WorkshopId { get; set; }

    public string VolleAnschrift
    {
        get
        {
            // NameExtern replaces Name whenever it has non-whitespace text. If both are null, the
            // result is null, or it starts with " - " when an address pattern below fits.
            var anschrift = string.IsNullOrWhiteSpace(NameExtern) ? Name : NameExtern;

            // Any letter casing of online returns the name alone and skips all address parts.
            if (anschrift?.ToLower() == "online") return anschrift;

            // Only three patterns append anything: street, PLZ and city; PLZ and city; or city
            // alone. For example, name A, no street, PLZ P and city O give "A - P O". A street
            // without a PLZ appends nothing.
            if (!string.IsNullOrWhiteSpace(Strasse) && !string.IsNullOrWhiteSpace(PLZ) &&
                !string.IsNullOrWhiteSpace(Ort))
                anschrift = $"{anschrift} - {Strasse}, {PLZ} {Ort}";
            else if (string.IsNullOrWhiteSpace(Strasse) && !string.IsNullOrWhiteSpace(PLZ) &&
                     !string.IsNullOrWhiteSpace(Ort))
                anschrift = $"{anschrift} - {PLZ} {Ort}";
            else if (string.IsNullOrWhiteSpace(Strasse) && string.IsNullOrWhiteSpace(PLZ) &&
                     !string.IsNullOrWhiteSpace(Ort)) anschrift = $"{anschrift} - {Ort}";

            return anschrift;
        }
    }


    public string? Datum
    {
        get
        {
            // A start hour of 0 counts as all-day, even when minutes are set, and only the start
            // is tested. The same day from 09:00 to 17:00 gives dd.MM.yy 09:00-17:00 Uhr, an
            // all-day span gives dd.MM - dd.MM.yy, and without a start the result is an empty
            // string.
            return DatumVon is not null && DatumBis is not null
                ? DatumVon.Value.Date == DatumBis.Value.Date
                    ? DatumVon.Value.Hour <= 0
                        ? $"{DatumVon.Value:dd.MM.yy}"
                        : $"{DatumVon.Value:dd.MM.yy HH:mm}-{DatumBis.Value:HH:mm} Uhr"
                    : DatumVon.Value.Hour <= 0
                        ? $"{DatumVon.Value:dd.MM} - {DatumBis.Value:dd.MM.yy}"
                        : $"{DatumVon.Value:dd.MM. HH:mm} Uhr - {DatumBis.Value:dd.MM.yy HH:mm} Uhr"
                : DatumVon is null
                    ? ""
                    : DatumVon.Value.Hour <= 0
                        ? $"{DatumVon.Value:dd.MM.yy}"
                        : $"{DatumVon.Value:dd.MM.yy HH:mm} Uhr";
        }
    }
}

#pragma warning restore CS1591 // Keine XML-Kommentare für Public Prop nötig
