/*
 * Models a participant's statistics form. The EF…Wert properties are the string values of single
 * form fields, and the properties in the controls region hold typed inputs from which several of
 * those strings are computed. Year, count, flag and exam date inputs are converted on every read,
 * so the derived fields have no setters and need no syncing. By default a new instance reads EF033
 * as Erststudium, a qualification year of 1980, one prior semester, and zero leave and practical
 * semesters.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

#pragma warning disable CS1591 // Keine XML-Kommentare für "Öffentlich" ist erforderlich
public class HochschulstatistikTeilnehmerViewModel
{
    public int STUDID { get; set; }
    public string? KURSKEY { get; set; }

    #region FORMFIELDS
    public string? EF019Wert { get; set; }

    public string EF033Wert { get; set; } = "Erststudium";

    /// <summary>
    /// Turns a bare year into January 1st of that year, formatted with the current culture's short
    /// date pattern. For example, 2015 gives 01.01.2015 under a German culture. Null gives an empty
    /// string, and a year outside 1 to 9999 makes the DateTime constructor throw.
    /// </summary>
    public string EF020Wert =>
        AndereHochschuleEingeschriebenJahr.HasValue
            ? new DateTime(AndereHochschuleEingeschriebenJahr.Value, 1, 1).ToShortDateString()
            : string.Empty;

    /// <summary>
    /// Counts go through ToString, so null stays null. With the defaults below, this field reads 1,
    /// and EF022 and EF023 read 0.
    /// </summary>
    public string? EF021Wert =>
        AndereHochschuleAnzahlHochschulsemester?.ToString();

    public string? EF022Wert =>
        AndereHochschuleAnzahlUrlaubssemester?.ToString();

    public string? EF023Wert =>
        AndereHochschuleAnzahlPraxissemester?.ToString();

    public string? EF017Wert { get; set; }

    public string? EF018Wert { get; set; }

    public string? EF025Wert =>
        AndereHochschuleAnzahlUnterbrechungssemester?.ToString();

    public string? EF026Wert { get; set; }

    public string? EF060Wert { get; set; }

    public string? EF061Wert { get; set; }


    public string? EF062Wert { get; set; }

    public string? EF063Wert { get; set; }

    public string? EF064Wert { get; set; }


    public string? EF071Wert { get; set; }

    public string? EF072Wert { get; set; }

    public string? EF073Wert { get; set; }

    public string? EF074Wert { get; set; }

    public string? EF075Wert { get; set; }


    public string? EF089Wert { get; set; }

    public string? EF090Wert { get; set; }

    public string? EF091Wert { get; set; }

    public string? EF092Wert { get; set; }

    public string? EF093Wert { get; set; }

    /// <summary>
    /// Month and year of the first exam date as plain numbers without a leading zero. A March exam
    /// gives 3 here, and EF096 gives the four-digit year.
    /// </summary>
    public string? EF095Wert =>
        PruefungsdatumErstePruefung?.Month.ToString();

    public string? EF096Wert =>
        PruefungsdatumErstePruefung?.Year.ToString();

    public string? EF097Wert { get; set; }
    public string? EF098Wert { get; set; }

    public string? EF103Wert { get; set; }

    public string? EF104Wert { get; set; }

    public string? EF105Wert { get; set; }

    public string? EF106Wert { get; set; }

    public string? EF107Wert { get; set; }

    /// <summary>
    /// The same split, applied to the second exam date.
    /// </summary>
    public string? EF109Wert =>
        PruefungsdatumZweitePruefung?.Month.ToString();

    public string? EF110Wert =>
        PruefungsdatumZweitePruefung?.Year.ToString();

    public string? EF111Wert { get; set; }
    public string? EF112Wert { get; set; }

    public string? EF118Wert { get; set; }

    /// <summary>
    /// A typed selection kept beside the EF118 string. Nothing in this class copies one into the
    /// other, and the same holds for the Stadtart selection and EF119.
    /// </summary>
    public int? SelectedSchulabschlussEF118Wert { get; set; }

    public string? EF119Wert { get; set; }

    public string? SelectedStadtartEF119Wert { get; set; }

    /// <summary>
    /// Same conversion as EF020, but from the qualification year, which defaults to 1980. A new
    /// instance therefore reads 01.01.1980 under a German culture.
    /// </summary>
    public string EF117Wert =>
        HochschulzugangsberechtigungJahr.HasValue
            ? new DateTime(HochschulzugangsberechtigungJahr.Value, 1, 1).ToShortDateString()
            : string.Empty;


    /// <summary>
    /// Flags map to "1" when set and to an empty string otherwise; EF123 does the same for
    /// HasPraktikum.
    /// </summary>
    public string EF122Wert => HasBerufsausbildung
        ? "1"
        : string.Empty;

    public string EF123Wert => HasPraktikum
        ? "1"
        : string.Empty;

    #endregion FORMFIELDS

    #region FORMULARSTEUERUNGEN

    /// <summary>
    /// Unlike these defaulted inputs, AndereHochschuleEingeschriebenJahr and the interruption count
    /// start null, so EF020 stays empty and EF025 stays null until they are set.
    /// </summary>
    public int? HochschulzugangsberechtigungJahr { get; set; } = 1980;

    public int? AndereHochschuleAnzahlHochschulsemester { get; set; } = 1;

    public int? AndereHochschuleAnzahlUrlaubssemester { get; set; } = 0;

    public int? AndereHochschuleAnzahlPraxissemester { get; set; } = 0;

    public DateTime? PruefungsdatumErstePruefung { get; set; }

    public DateTime? PruefungsdatumZweitePruefung { get; set; }

    public bool HasBerufsausbildung { get; set; }

    public bool HasPraktikum { get; set; }

    public int? AndereHochschuleEingeschriebenJahr { get; set; }

    public int? AndereHochschuleAnzahlUnterbrechungssemester { get; set; }

    public bool IsZweithoerer { get; set; }

    public bool HasAbgeschlossenePruefungen { get; set; }

    public bool IsAusland { get; set; }

    public bool IsVorherAndereHochschuleAusland { get; set; }

    public bool IsZweithoererAndereHochschuleAusland { get; set; }

    public bool IsZweitesStudium { get; set; }

    public bool IsVorherAndereHochschule { get; set; }

    public bool IsErstePruefungAusland { get; set; }

    public bool IsZweitePruefungAusland { get; set; }

    /// <summary>
    /// Zugriff auf Hochschulstatistikfreigabeformular für Teilnehmer?
    /// </summary>
    public bool HochschulstatistikFreigeschaltet { get; set; }

    #endregion FORMULARSTEUERUNGEN
}
#pragma warning restore CS1591 // Keine XML-Kommentare für "Öffentlich" ist erforderlich
