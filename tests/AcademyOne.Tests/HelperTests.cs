/*
 * Unit tests of static helpers and model extensions. They cover splitting protocol texts into
 * entries, permission checks on a user's institutes, semester and Fachsemester dates, working-day
 * counts, mnemonic passwords, default parallelism and point-to-grade conversion. Every test builds
 * its own input; the only shared value is the formatted date used in protocol texts.
 */
using System.Text.RegularExpressions;
using lorvirex.AcademyOne.Interessent.Model.Converter;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Helper;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using ProtokollArt = lorvirex.AcademyOne.Models.Core.Enums.ProtokollArt;
using Seminar = lorvirex.AcademyOne.Models.Core.Protokoll.Seminar;

namespace AcademyOne.Tests;

public class HelperTests
{
    /// <summary>
    /// Formatted with the current culture's short date pattern, so the protocol texts below follow
    /// the machine's date format rather than a fixed one.
    /// </summary>
    static readonly string Datum = new DateTime(2024, 2, 1).ToShortDateString();

    [Fact]
    public void J07_Protocol_texts_unpack_into_entries()
    {
        // Entries are separated by "##" and fields by " | "; the first entry yields date and time,
        // clerk, old and new value, and "a.pdf" taken from "Datei: a.pdf", while the malformed
        // "kaputt | Eintrag" still yields an entry whose clerk is null.
        var teilnehmer = new StudKursProtokoll { ProtokollArt = 2, Protokoll = $"{Datum} | 10:30:15 | Sachbearbeiter | alt | neu | Datei: a.pdf  ## kaputt | Eintrag  ## " };
        var items = teilnehmer.GetWrappedTeilnehmerProtokoll();
        Assert.Equal((new DateTime(2024, 2, 1, 10, 30, 15), "Sachbearbeiter", "alt", "neu", "a.pdf", 2),
            (items[0].EintragsDatum, items[0].Sachbearbeiter, items[0].WertVorher, items[0].WertNachher, items[0].Sonstiges, items[0].ProtokollArt));
        Assert.Null(items[1].Sachbearbeiter);

        // Old and new values list fields split by "~"; only Titel differs (Alt to Neu), so exactly
        // one item results, carrying the record ID 9 as SeminarEinheitID, ProtokollArt 2 as
        // Stammdaten and the time "10:30" without seconds.
        var seminar = new Seminar { ProtokollID = 4, ID = 9, ProtokollArt = 2, Protokoll = $"{Datum} | 10:30 | Sachbearbeiter | Seminar | Titel: Alt ~ Ort: Bonn | Titel: Neu ~ Ort: Bonn ##" };
        var item = Assert.Single(seminar.GetWrappedSeminarProtokoll());
        Assert.Equal(("Titel:", "Alt", "Neu", 9, ProtokollArt.Stammdaten, new DateTime(2024, 2, 1, 10, 30, 0)),
            (item.GeaendertesFeld, item.WertVorher, item.WertNachher, item.SeminarEinheitID, item.ProtokollArt, item.Eintragsdatum));
    }

    /// <summary>
    /// Rows trace the rule: reading needs Lesen; writing is not granted by Lesen alone but is by
    /// Vollzugriff; Lesen plus Schreiben does not give full access; a row for another right grants
    /// nothing; an AcademyOneAdmin row grants any right and mode; Superadmin grants regardless of
    /// rows.
    /// </summary>
    [Theory]
    [InlineData(false, Berechtigung.Buchhaltung, true, false, false, Berechtigung.Buchhaltung, AccessMode.Read, true)]
    [InlineData(false, Berechtigung.Buchhaltung, true, false, false, Berechtigung.Buchhaltung, AccessMode.Write, false)]
    [InlineData(false, Berechtigung.Buchhaltung, false, false, true, Berechtigung.Buchhaltung, AccessMode.Write, true)]
    [InlineData(false, Berechtigung.Buchhaltung, true, true, false, Berechtigung.Buchhaltung, AccessMode.FullAcess, false)]
    [InlineData(false, Berechtigung.Buchhaltung, true, true, true, Berechtigung.Versand, AccessMode.Read, false)]
    [InlineData(false, Berechtigung.AcademyOneAdmin, false, false, false, Berechtigung.Versand, AccessMode.FullAcess, true)]
    [InlineData(true, Berechtigung.Versand, false, false, false, Berechtigung.Buchhaltung, AccessMode.Write, true)]
    public void J08_CheckBerechtigung_grants_by_right_and_mode(bool superadmin, Berechtigung granted, bool lesen, bool schreiben, bool voll, Berechtigung recht, AccessMode mode, bool expected)
    {
        var benutzer = new Benutzer { Superadmin = superadmin };
        // One institute holding one permission row; rights are looked up in the institutes'
        // permissions, and a user with none is refused below.
        benutzer.BenutzerInstituts.Add(new BenutzerInstitut());
        benutzer.BenutzerInstituts.First().BenutzerBerechtigungs.Add(new BenutzerBerechtigung { Berechtigung = (int)granted, Lesen = lesen, Schreiben = schreiben, Vollzugriff = voll });
        Assert.Equal(expected, benutzer.CheckBerechtigung(recht, mode));
    }

    [Fact]
    public void CheckBerechtigung_grants_nothing_to_a_user_without_institute()
    {
        Assert.False(new Benutzer().CheckBerechtigung(Berechtigung.Buchhaltung, AccessMode.Read));
    }

    /// <summary>
    /// Winter runs from 1 October to 1 April and summer from 1 April to 1 October; the end date
    /// equals the next start, matching GetNextSemester. The day 2021-10-01 already belongs to the
    /// new winter semester. The text methods return dd.MM.yyyy strings.
    /// </summary>
    [Theory]
    [InlineData("2022-02-15", "WS 2021/2022", "01.04.2022", "30.09.2022", "01.10.2021", "2021-10-01", "2022-04-01")]
    [InlineData("2021-05-15", "SS 2021", "01.10.2021", "31.03.2022", "01.04.2021", "2021-04-01", "2021-10-01")]
    [InlineData("2021-10-01", "WS 2021/2022", "01.04.2022", "30.09.2022", "01.10.2021", "2021-10-01", "2022-04-01")]
    public void J09_Semester_of_a_date(string datum, string text, string nextBeginn, string nextEnde, string vorherBeginn, string start, string ende)
    {
        var date = DateTime.Parse(datum, System.Globalization.CultureInfo.InvariantCulture);
        Assert.Equal((text, nextBeginn, nextEnde, vorherBeginn), (CalculateSemester.GetAktuellesSemesterText(date), CalculateSemester.GetSemesterBeginnDatum(date), CalculateSemester.GetSemesterEndeDatum(date), CalculateSemester.GetVorherSemesterBeginnDatum(date)));
        Assert.Equal((DateTime.Parse(start), DateTime.Parse(ende)), (CalculateSemester.GetAktuellesSemesterStartDatum(date), CalculateSemester.GetAktuellesSemesterEndDatum(date)));
        Assert.Equal(DateTime.Parse(ende), CalculateSemester.GetNextSemester(date));
    }

    [Fact]
    public void Fachsemester_counts_half_years_less_leave_and_working_days_count_whole_weeks()
    {
        var today = DateTime.Today;
        // An end before the start gives 0 months, not a negative count.
        Assert.Equal(0, CalculateSemester.GetMonthsBetweenDates(new DateTime(2021, 2, 14), new DateTime(2021, 1, 15)));
        // A start 20 months ago gives 4 Fachsemester; with the two leave periods below (a
        // six-month one and one spanning today) the count drops to 2, and a start two months ago
        // with the same list gives 0.
        Assert.Equal(4, CalculateSemester.GetFachsemester(today.AddMonths(-20), null, today));
        var urlaub = new List<Urlaubssemester> { new() { Von = today.AddMonths(-12), Bis = today.AddMonths(-6) }, new() { Von = today.AddDays(-1), Bis = today.AddDays(1) } };
        Assert.Equal(2, CalculateSemester.GetFachsemester(today.AddMonths(-20), urlaub, today));
        Assert.Equal(0, CalculateSemester.GetFachsemester(today.AddMonths(-2), urlaub, today));

        // 2024-01-01 to 2024-01-15 are both Mondays: 5 + 5 + 1 = 11 weekdays; with the flag the
        // Saturdays 6 and 13 January are added, giving 13. New Year's Day is counted, so no
        // holidays are removed.
        Assert.Equal(11, DateTimeFunctions.GetWerktageFromZeitraum(new DateTime(2024, 1, 1), new DateTime(2024, 1, 15), false));
        Assert.Equal(13, DateTimeFunctions.GetWerktageFromZeitraum(new DateTime(2024, 1, 1), new DateTime(2024, 1, 15), true));
        // Monday 3 to Friday 14 March 2025 spans two full weeks: 10 working days.
        Assert.Equal(10, DateTimeFunctions.GetWerktageFromZeitraum(new DateTime(2025, 3, 3), new DateTime(2025, 3, 14), false));
    }

    [Fact]
    public void J10_Mnemonic_passwords_and_degree_of_parallelism()
    {
        // A length of 7 yields four consonant-vowel pairs, 8 letters, so odd lengths round up to
        // whole pairs; length 0 yields an empty string.
        Assert.Matches(new Regex("^([bcdfghjklmnpqrstvwxyz][aeiou]){4}$"), PasswordGenerator.GetMnemonic(7));
        Assert.Equal("", PasswordGenerator.GetMnemonic(0));
        var degree = ParallelHelper.GetDefaultOptions().MaxDegreeOfParallelism;
        Assert.Equal(ParallelHelper.GetDegreeOfParallel(), degree);
        // The default degree stays between 1 and the processor count minus one, and never below 1.
        Assert.InRange(degree, 1, Math.Max(1, Environment.ProcessorCount - 1));
    }

    /// <summary>
    /// Rows map percentage points to the 0..15 result scale and its grade text, e.g. 93.9 gives 13,
    /// "1-", university 1.3; 50 gives 4, "4-", 4.0; values under 50 give university 5.0, and -5
    /// clamps to 0, "6".
    /// </summary>
    [Theory]
    [InlineData(99f, 15, "1+", "sehr gut (+)", 1.0f)]
    [InlineData(93.9f, 13, "1-", "sehr gut (-)", 1.3f)]
    [InlineData(70f, 8, "3", "befriedigend", 3.0f)]
    [InlineData(50f, 4, "4-", "ausreichend (-)", 4.0f)]
    [InlineData(49.9f, 3, "5+", "mangelhaft (+)", 5.0f)]
    [InlineData(-5f, 0, "6", "ungenügend", 5.0f)]
    public void J11_Points_convert_to_school_and_university_grades(float punkte, int ergebnis, string note, string text, float hochschulNote)
    {
        Assert.Equal(ergebnis, ValueTextConverter.GetErgebnisFromPunkte(punkte));
        // The float overload of the text lookup gives the same text as GetNoteFromPunkte.
        Assert.Equal((note, text, text), (ValueTextConverter.GetSchulNoteFromErgebnis(ergebnis), ValueTextConverter.GetNoteFromPunkte(punkte), ValueTextConverter.GetSchulNoteTextFromErgebnis((float)ergebnis)));
        Assert.Equal(hochschulNote, ValueTextConverter.GetHochschulNoteFromPunkte(punkte));
    }

    /// <summary>
    /// RoundNote rounds 2.5 up to 3, yet the university grade puts 2.5 on 2.3 and 2.51 on 2.7; 4.01
    /// already falls to 5.0 and 1.16 snaps to 1.3.
    /// </summary>
    [Theory]
    [InlineData(2.5f, 3, 2.3f)]
    [InlineData(2.51f, 3, 2.7f)]
    [InlineData(4.01f, 4, 5.0f)]
    [InlineData(1.16f, 1, 1.3f)]
    public void Averaged_grades_round_half_up_and_snap_to_allowed_steps(float note, int gerundet, float hochschulNote)
    {
        Assert.Equal(gerundet, ValueTextConverter.RoundNote(note));
        Assert.Equal(hochschulNote, ValueTextConverter.GetRoundendHochschulNote(note));
    }

    [Fact]
    public void A_result_out_of_range_has_no_grade_text()
    {
        // 16 lies above the 0..15 range of results, so no grade text exists for it.
        Assert.Equal("ungültiges Ergebnis", ValueTextConverter.GetSchulNoteTextFromErgebnis(16));
    }
}
