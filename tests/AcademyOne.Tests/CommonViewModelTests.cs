/*
 * Checks values computed by view models: icon class strings, unique automail template names,
 * whether an import row counts as a record, participant labels, multi-line postal addresses,
 * rating averages and CSS classes, support periods, free-seat counts, prospect conversion, and the
 * texts for learning-goal blocks, attempts and viewing progress. Each test builds a model with an
 * object initializer and compares the computed values, often several at once as a tuple.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Constants;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Automation;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Interessent;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace AcademyOne.Tests;

public class CommonViewModelTests
{
    [Fact]
    public void J23_Icon_classes_take_the_prefix_and_automail_names_are_distinct_template_keys()
    {
        // A null prefix falls back to fa-regular. With the solid prefix the spinner adds its
        // animation class, and the second property keeps the brands prefix.
        Assert.Equal("fa-regular fa-check", new FontAwesomeIconClasses(null).Bestanden);
        var solid = new FontAwesomeIconClasses("fa-solid");
        Assert.Equal(("fa-solid fa-spinner fa-spin-pulse", "fa-brands fa-paypal"), (solid.Spinner, solid.PayPal));

        // Reads the literal value of every public field by reflection; GetRawConstantValue works
        // only on const fields. Comparing the count with the distinct count catches two names that
        // share one template key.
        var namen = typeof(AutoMailNames).GetFields().Select(f => (string)f.GetRawConstantValue()).ToList();
        Assert.Contains("AnmeldebestätigungExternModulBuchung", namen);
        Assert.Equal(namen.Count, namen.Distinct().Count());
    }

    [Fact]
    public void A_blank_import_row_without_dates_is_no_record()
    {
        // An empty row is not a record, while setting Standarddozent alone is enough to make it
        // one.
        Assert.False(new VeranstaltungViewModel().IsDatensatz);
        Assert.True(new VeranstaltungViewModel { Standarddozent = "Muster" }.IsDatensatz);
    }

    [Fact]
    public void Campus_participant_texts_carry_the_current_course_key()
    {
        var teilnehmer = new CampusTeilnehmerViewModel { Studid = 1234, Nachname = "Muster", CurrentKurs = new KursBaseViewModel { KursKey = "K1" } };
        // Both labels combine the number with the current course key: number, dash and key; and
        // surname, number in brackets and key in parentheses.
        Assert.Equal(("1234-K1", "Muster [1234] (K1)"), (teilnehmer.StudidKurskey, teilnehmer.VNameNummer));
    }

    /// <summary>
    /// By address type: 5 gives salutation, title and name; 7 puts the participant first with c/o
    /// before the contact; 6 starts with the company line and uses Postfach instead of the street;
    /// 1 with a packstation puts the Zusatz first. Germany, written as D or deutschland, is left
    /// out, and other countries are added in capitals. With TitelId 0 the Titel text appears as
    /// given, while the rows with TitelId 1 and 3 expect "Dr." and "Dipl. -Ing.".
    /// </summary>
    [Theory]
    [InlineData(5, null, 0, "Prof. Dr.", null, false, "Hauptstr. 1", null, "D", "Frau Prof. Dr. Anna Muster|Hauptstr. 1|12345 Ort")]
    [InlineData(7, null, 1, "Dr", null, false, "Hauptstr. 1", null, null, "Herr Tim Kunz c/o Frau Dr. Anna Muster|Hauptstr. 1|12345 Ort")]
    [InlineData(6, null, 3, null, null, false, null, "4711", "Österreich", "Akademie GmbH |Frau Dipl. -Ing. Anna Muster|Postfach: 4711|12345 Ort|ÖSTERREICH")]
    [InlineData(1, null, 0, null, "Packstation 101", true, "Postnummer 555", null, null, "Packstation 101|Postnummer 555|12345 Ort")]
    [InlineData(null, "Hinterhaus", 0, null, null, false, "Hauptstr. 1", null, "deutschland", "Hinterhaus|Hauptstr. 1|12345 Ort")]
    public void J23_Full_address_lines_follow_the_address_role(int? typ, string zusatzVorn, int titelId, string titel, string packstation, bool isPackstation, string strasse, string postfach, string land, string erwartet)
    {
        var adresse = new KontaktAdresseViewModel
        {
            Adresstyp = typ, AnredeId = 1, TitelId = titelId, Titel = titel, Vorname = "Anna", Nachname = "Muster", TNAnredeId = 2,
            TNVorname = "Tim", TNNachname = "Kunz", Firma = "Akademie GmbH", Zusatz = zusatzVorn ?? packstation, IsPackstationAdresse = isPackstation,
            Strasse = strasse, Postfach = postfach, PLZ = "12345", Ort = "Ort", Land = land
        };
        // The expected lines are joined with | in the data and turned into Environment.NewLine
        // here.
        Assert.Equal(erwartet.Replace("|", Environment.NewLine), adresse.VolleAnschrift);
        // The short form is street, postcode and town, with the packstation line in place of the
        // street; with no street it starts with a comma, as in the Postfach row.
        Assert.Equal(isPackstation ? "Packstation 101, 12345 Ort" : $"{strasse}, 12345 Ort", adresse.AnschriftKurz);
    }

    /// <summary>
    /// 4.5 is the lowest success value; 4.49 gives info, 3 gives warning and 2.99 gives danger.
    /// </summary>
    [Theory]
    [InlineData(4.5, "success")]
    [InlineData(4.49, "info")]
    [InlineData(3, "warning")]
    [InlineData(2.99, "danger")]
    public void Rating_css_class_by_threshold(double wert, string klasse) => Assert.Equal(klasse, TeilnehmerRatingViewModel.GetCssClassFromRating(wert));

    [Fact]
    public void Rating_averages_whole_number_answers_and_shows_the_first_comment()
    {
        // Expected: an average of 4.5 and so success, the answer "4.5" kept as the comment, and a
        // count of all four answers, including the non-numeric one.
        var rating = new TeilnehmerRatingViewModel { Ratings = [new() { Antwort = "5" }, new() { Antwort = "4.5" }, new() { Antwort = "4" }, new() { Antwort = "gut" }] };
        Assert.Equal((4.5, "success", "4.5", 4), (rating.AverageBewertung, rating.RatingCssClass, rating.Kommentar, rating.CountRating));
        // A model without ratings averages 0, hence danger, and has an empty comment.
        Assert.Equal((0d, "danger", ""), (new TeilnehmerRatingViewModel().AverageBewertung, new TeilnehmerRatingViewModel().RatingCssClass, new TeilnehmerRatingViewModel().Kommentar));
    }

    [Fact]
    public void Betreuungszeitraum_includes_both_bounds_and_needs_both()
    {
        var kurs = new KursBaseViewModel { BetreungszeitraumStart = new DateTime(2025, 1, 1), BetreungszeitraumEnde = new DateTime(2025, 6, 30) };
        // Both bounds count, but the end is a midnight value, so noon on the last day already lies
        // outside; without an end date no day is inside.
        Assert.True(kurs.DateInBetreuungszeitraum(new DateTime(2025, 1, 1)) && kurs.DateInBetreuungszeitraum(new DateTime(2025, 6, 30)));
        Assert.False(kurs.DateInBetreuungszeitraum(new DateTime(2025, 6, 30, 12, 0, 0)));
        Assert.False(new KursBaseViewModel { BetreungszeitraumStart = new DateTime(2025, 1, 1) }.DateInBetreuungszeitraum(new DateTime(2025, 2, 1)));
    }

    /// <summary>
    /// In the first row, 20 seats less 12 registered and 5 plus 2 waiting, plus the 3 external
    /// registrations, leave 4 free, which is a 20 percent rest; the second row likewise gives 5 and
    /// 25. More registrations than seats give 0 rather than a negative count, and a missing maximum
    /// gives 0 free seats. The colour differs between the 80, 40 and 25-or-lower rows.
    /// </summary>
    [Theory]
    [InlineData(20, 12, 5, 2, 4, 3, 4, 20, "#ff7a00")]
    [InlineData(20, 12, 3, 1, 2, 1, 5, 25, "#ff7a00")]
    [InlineData(20, 4, 0, 0, 0, 0, 16, 80, "#27AE60")]
    [InlineData(10, 4, 2, 0, 0, 0, 4, 40, "#F39C12")]
    [InlineData(20, 23, 0, 0, 0, 0, 0, 0, "#ff7a00")]
    [InlineData(null, 0, 0, 0, 0, 0, 0, 0, "#ff7a00")]
    public void Free_seats_subtract_registrations_and_waiting_lists(int? max, int angemeldet, int warteliste, int wartelisteExtern, int maxExtern, int angemeldetExtern, int frei, int rest, string farbe)
    {
        var einheit = new TeilnehmerSeminarEinheitViewModel { MaxTeilnehmer = max, AnzahlAngemeldet = angemeldet, AnzahlWarteliste = warteliste, AnzahlWartelisteExtern = wartelisteExtern, MaxTeilnehmerExtern = maxExtern, AnzahlAngemeldetExtern = angemeldetExtern };
        var termin = new TeilnehmerEvent { MaxTeilnehmer = max, AnzahlAngemeldet = angemeldet, AnzahlWarteliste = warteliste, AnzahlWartelisteExtern = wartelisteExtern, MaxTeilnehmerExtern = maxExtern, AnzahlAngemeldetExtern = angemeldetExtern };
        // The seminar unit and the event compute the same counts; only the unit exposes the
        // colour.
        Assert.Equal((frei, (decimal)rest, farbe, frei > 0), (einheit.FreiePlaetze, einheit.RestKapazitaet, einheit.RestKapazitaetColor, einheit.HasFreiePlaetze));
        Assert.Equal((frei, (decimal)rest, frei > 0), (termin.FreiePlaetze, termin.RestKapazitaet, termin.HasFreiePlaetze));

        var detail = new SeminarEinheitDetailViewModel { MaxTeilnehmer = max, Angemeldet = angemeldet };
        // The detail model ignores waiting lists: free seats are the maximum minus the registered,
        // floored at 0, and it is full only when a maximum exists and has been reached.
        Assert.Equal((Math.Max((max ?? 0) - angemeldet, 0), max != null && angemeldet >= max), (detail.FreiePlaetze, detail.IsVoll));
        Assert.Equal($"{detail.FreiePlaetze} freie Plätze", detail.UhrzeitMitFreiePlaetze);
    }

    [Fact]
    public void Unlimited_seminar_has_free_seats()
    {
        // A maximum of 0 still reports free seats with five registered, whereas a null maximum in
        // the theory above reports none.
        Assert.True(new TeilnehmerEvent { MaxTeilnehmer = 0, AnzahlAngemeldet = 5 }.HasFreiePlaetze);
        Assert.True(new TeilnehmerSeminarEinheitViewModel { MaxTeilnehmer = 0, AnzahlAngemeldet = 5 }.HasFreiePlaetze);
    }

    [Fact]
    public void Prospect_form_converts_to_the_stored_prospect()
    {
        var datum = new DateTime(2025, 3, 4, 10, 30, 0);
        var form = new InteressentViewModel { Anrede = "Frau", Vorname = "Anna", Nachname = "Muster", Email = "anna@mail.example", EintragsDatum = datum, WerbeartDetail = 7, StudiengangIds = [3, 5] };
        var interessent = form.ConvertToInteressent();
        // The conversion fills in Deutschland and HerkunftID 1, copies the entry time into both
        // date fields, and maps WerbeartDetail to Werbeart2.
        Assert.Equal(("Frau", "Anna", "Muster", "anna@mail.example", "Deutschland", (int?)1), (interessent.Anrede, interessent.Vorname, interessent.Nachname, interessent.Email, interessent.Land, interessent.HerkunftID));
        Assert.Equal(((DateTime?)datum, (DateTime?)datum, (int?)7), (interessent.EintDat, interessent.EintZeit, interessent.Werbeart2));
        // Each course of study id becomes one intDet row; with no ids the collection stays null
        // rather than empty.
        Assert.Equal([3, 5], interessent.intDet.Select(d => d.STUDGANGID.Value));
        Assert.Null(new InteressentViewModel().ConvertToInteressent().intDet);
    }

    [Fact]
    public void Block_description_grade_texts_and_viewed_share_are_formatted()
    {
        Assert.Equal("Lernzielblock [7]: Erforderlich: 2", new LeistungsBlockItem { Lernzielform = Lernzielform.Block, LZID = 7, Erforderlich = 2 }.Beschreibung);
        // A Klausur block names its form and shows the provisional score rounded, 7.5 as 8, with
        // its grade text.
        Assert.Equal("Lernzielblock Klausur [7]: Erforderlich: 2 | vorläufige Bewertung: 8 (befriedigend)", new LeistungsBlockItem { Lernzielform = Lernzielform.Klausur, LZID = 7, Erforderlich = 2, Bewertung = 7.5f }.ToString());

        // Key 1 turns points into a grade text, 8.9 into befriedigend. Key 2 turns a percentage
        // into a university grade, 90.5 into 1.7, compared through ToString("F1") so the current
        // culture's decimal sign matches. Without a score the text is empty.
        Assert.Equal("befriedigend", new TeilnehmerVersuch { NotenschluesselId = 1, Bewertung = 8.9 }.Note);
        Assert.Equal(1.7f.ToString("F1"), new TeilnehmerVersuch { NotenschluesselId = 2, Bewertung = 90.5 }.Note);
        Assert.Equal("", new TeilnehmerVersuch { NotenschluesselId = 2 }.Note);

        // 90 of 600 seconds watched is 15 percent; without a position the share is 0.
        Assert.Equal(15.0, new ModulDokumenteViewModel { DokumentPosition = TimeSpan.FromSeconds(90), Dauer = TimeSpan.FromSeconds(600) }.ProzentGesehen);
        Assert.Equal(0, new ModulDokumenteViewModel { Dauer = TimeSpan.FromSeconds(600) }.ProzentGesehen);
    }
}
