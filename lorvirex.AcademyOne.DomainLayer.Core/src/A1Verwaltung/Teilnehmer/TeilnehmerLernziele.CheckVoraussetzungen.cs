/*
 * Decides whether a student may register for an exam and builds the per-form performance summary
 * used for that decision. CheckVoraussetzungen stops early when an exam date is already stored.
 * Otherwise it calls CalculateTeilnehmerLeistungen and adds a German rejection reason for each
 * unmet criterion, each open payment item and an unpaid exam fee. CalculateTeilnehmerLeistungen
 * groups the student's results by learning goal into averaged blocks. It then hands each form to
 * BerechneLernzielBlock, which appends one summary item per call to the matching list of the
 * shared result object.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerLernziele
{
    public async Task<TeilnehmerValidierungsResultViewModel> CheckVoraussetzungen(BaseTeilnehmer teilnehmer, DateTime bezugsDatumOffenePosten)
    {
        using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
        // The context serves only the registration query below, so tracking is off.
        a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Inside CalculateTeilnehmerLeistungen the criteria are loaded again, but this result
        // object is passed in and kept there, so these criteria are the ones that count.
        var pruefungsKriterien = await GetPruefungsKriterien(teilnehmer.StudiengangKey);
        var teilnehmerValidierungsResult = new TeilnehmerValidierungsResultViewModel(pruefungsKriterien);

        // An exam date for this student and course means a registration exists; the result then
        // holds this one reason and no performance data.
        if (await a1VerwaltungContext.StudentKursNotes.AnyAsync(sk => sk.STUDID == teilnehmer.Studid && sk.KURSKEY == teilnehmer.KursKey && sk.PruefDatum.HasValue))
        {
            teilnehmerValidierungsResult.BereitsAngemeldet = true;
            teilnehmerValidierungsResult.AblehnungsGründe.Add("Eine Prüfungsanmeldung liegt bereits vor.");
            return teilnehmerValidierungsResult;
        }

        // Passing true skips loading exam variants; the same instance comes back, now filled with
        // the block lists.
        teilnehmerValidierungsResult = await CalculateTeilnehmerLeistungen(teilnehmer.Studid, teilnehmer.KursKey, teilnehmer.StudiengangKey, true, teilnehmerValidierungsResult);

        // Grade and pass reasons apply only when the criteria ask for an overall minimum grade or
        // for all results passed; the flags are read after the block lists are filled.
        if (teilnehmerValidierungsResult.PruefungsKriterien.MitGesamtMindestNote || teilnehmerValidierungsResult.PruefungsKriterien.AlleLeistungenBestanden)
        {
            if (!teilnehmerValidierungsResult.MindestNoteErreicht) { teilnehmerValidierungsResult.AblehnungsGründe.Add("Die Mindestnote wurde nicht erreicht."); }
            if (!teilnehmerValidierungsResult.AlleBestanden || !teilnehmerValidierungsResult.MindestAnzahlAllerLziDsErreicht) { teilnehmerValidierungsResult.AblehnungsGründe.Add("Nicht alle erforderlichen Studien-/Prüfungsleistungen wurden bestanden."); }
        }
        // Attendance, open items and the fee are checked whatever the criteria say, and reasons
        // accumulate, so one student can collect several.
        if (!teilnehmerValidierungsResult.Seminarteilnahme) { teilnehmerValidierungsResult.AblehnungsGründe.Add("Der erforderliche Prozentsatz bei der Seminarteilnahme wurde nicht erreicht."); }
        if(await teilnehmerZahlungsverlauf.HasOffenePosten(teilnehmer.Studid, teilnehmer.KursKey, bezugsDatumOffenePosten)) { teilnehmerValidierungsResult.AblehnungsGründe.Add("Im Zahlungsverlauf bestehen offene Forderungen."); }
        // An unpaid exam fee is a reason only while the setting UseAnmeldungPruefungsgebuehr is
        // off.
        if (!verwaltungRepository.Settings.UseAnmeldungPruefungsgebuehr)
        {
            if (await teilnehmerZahlungsverlauf.HasOffenePruefungsgebuehr(teilnehmer.Studid, teilnehmer.KursKey)) { teilnehmerValidierungsResult.AblehnungsGründe.Add("Die Prüfungsgebühr wurde noch nicht bezahlt."); }
        }

        return teilnehmerValidierungsResult;

    }

    public async Task<TeilnehmerValidierungsResultViewModel> CalculateTeilnehmerLeistungen(int studid, string kursKey, string studgangKey, bool nurStudienleistungen, TeilnehmerValidierungsResultViewModel? teilnehmerValidierungsResult = null)
    {
        using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        var pruefungsKriterien = await GetPruefungsKriterien(studgangKey);
        // A result supplied by the caller is reused as it is; only a null argument gets a new one
        // built from the criteria just loaded.
        teilnehmerValidierungsResult ??= new TeilnehmerValidierungsResultViewModel(pruefungsKriterien);

        var teilnehmerLeistungen = await BerechneTeilnehmerLeistungen(studid, kursKey, studgangKey);
        // CalculateAbgabefristen runs on the computed rows before anything below reads them.
        teilnehmerLeistungen = await CalculateAbgabefristen(teilnehmerLeistungen, studid, kursKey);

        if (!nurStudienleistungen)
        {
            await GetPruefungsvarianten(studid, kursKey, studgangKey);
        }

        var firstTeilnehmerLeistung = teilnehmerLeistungen.FirstOrDefault();

        // With no rows the result keeps only its criteria: no student fields are set and no block
        // items are added.
        if (firstTeilnehmerLeistung is null) { return teilnehmerValidierungsResult; }

        // Student-level fields are copied from the first row only.
        teilnehmerValidierungsResult.TeilnehmerName = firstTeilnehmerLeistung.TeilnehmerName;
        teilnehmerValidierungsResult.Matrikelnummer = firstTeilnehmerLeistung.Matrikelnummer;
        teilnehmerValidierungsResult.KursKey = firstTeilnehmerLeistung.Kurskey;
        teilnehmerValidierungsResult.Semester = firstTeilnehmerLeistung.Semester;
        teilnehmerValidierungsResult.Gesamtnote = firstTeilnehmerLeistung.Gesamtnote;
        teilnehmerValidierungsResult.AnwesenheitsAnteil = firstTeilnehmerLeistung.AnwesenheitsAnteil;
        teilnehmerValidierungsResult.ZahlungsVerlaufAnteil = firstTeilnehmerLeistung.ZahlungsVerlaufAnteil;
        teilnehmerValidierungsResult.NachricthViolated = firstTeilnehmerLeistung.NachrichtViolated;
        teilnehmerValidierungsResult.IstFreigestellt = firstTeilnehmerLeistung.IstFreigestellt;
        teilnehmerValidierungsResult.TimeValidationKey = firstTeilnehmerLeistung.TimeValidationKey;

        // One block per learning goal id; its Bewertung is the mean LzBewertung of the goal's
        // rows, so rows of 60 and 80 give 70. Erforderlich and the flag for a Zusatzkriterien
        // value of 8 come from the group's first row. The form comes from the goal id and the
        // first row's programme key.
        var blockGroups = teilnehmerLeistungen.GroupBy(l => l.LzId);
        var lernzielBloecke = blockGroups.Select(gl => new LeistungsBlockItem
        {
            LZID = gl.Key,
            Lernzielform = (Lernzielform)TeilnehmerLeistung.GetLernzielform(gl.Key, firstTeilnehmerLeistung.StudiengangKey),
            Bewertung = gl.Average(g => g.LzBewertung),
            Erforderlich = gl.FirstOrDefault()?.Mindestanzbestandeneszid ?? 0,
            InklusiveNichtBestandene = gl.FirstOrDefault()?.Zusatzkriterien == 8
        }).ToList();

        // Each call filters the blocks by form and appends at most one summary item, whose LZID is
        // the fixed number passed as lzId rather than a goal id from the data.
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.Einsendearbeit, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlEinsendeaufgaben, 1, teilnehmerValidierungsResult);
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.Zertifikat, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlZertifikate, 3, teilnehmerValidierungsResult);
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.Lizenz, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlLizenzen, 5, teilnehmerValidierungsResult);
        // Webtest and WebtestVer are each evaluated twice, against MindestAnzahlWebTests (12, 13)
        // and against MindestAnzahlFallstudien (8, 9). All four items go to
        // WebtestsLeistungsblockList, so a student with both forms gets four entries there.
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.Webtest, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlWebTests, 12, teilnehmerValidierungsResult);
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.WebtestVer, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlWebTests, 13, teilnehmerValidierungsResult);
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.Klausur, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlKlausuren, 2, teilnehmerValidierungsResult);
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.Assessment, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlFallstudien, 7, teilnehmerValidierungsResult);
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.Webtest, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlFallstudien, 8, teilnehmerValidierungsResult);
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.WebtestVer, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlFallstudien, 9, teilnehmerValidierungsResult);
        BerechneLernzielBlock(lernzielBloecke, Lernzielform.Abschlussarbeit, teilnehmerValidierungsResult.PruefungsKriterien.MindestAnzahlAbschlussarbeiten, 4, teilnehmerValidierungsResult);
        // MindestGesamtNote is copied only when an overall minimum grade is requested; otherwise
        // it keeps its earlier value.
        if (teilnehmerValidierungsResult.PruefungsKriterien.MitGesamtMindestNote) { teilnehmerValidierungsResult.MindestGesamtNote = teilnehmerValidierungsResult.PruefungsKriterien.MindestGesamtNote; }

        return teilnehmerValidierungsResult;
    }

    /// <summary>
    /// Counts and averages only the blocks of lernzielForm. An item is passed when at least
    /// erforderlich of them qualify. With erforderlich 0 it is always passed. A form without
    /// blocks adds nothing.
    /// </summary>
    private TeilnehmerValidierungsResultViewModel BerechneLernzielBlock(List<LeistungsBlockItem> lernzielBloecke, Lernzielform lernzielForm, int erforderlich, int lzId, TeilnehmerValidierungsResultViewModel teilnehmerValidierungsResult)
    {
        // Reassigning the parameter makes a new filtered list, so the caller's full list stays
        // intact for the next call.
        lernzielBloecke = lernzielBloecke.Where(lz => lz.Lernzielform == lernzielForm).ToList();
        if (lernzielBloecke.Any())
        {
            switch (lernzielForm)
            {
                case Lernzielform.Einsendearbeit:
                    // A block qualifies when its Bewertung reaches MindestNotenLeistung, or when
                    // its goal admits failed results and it has a rating at all. Ratings 70, 45
                    // and 80 with a minimum of 50 and erforderlich 2 give two qualifying blocks,
                    // so the item is passed; if the 45 block admits failed results and has a
                    // rating, all three qualify.
                    var lzGroup = new LeistungsBlockItem
                    {
                        Bewertung = lernzielBloecke.Average(lz => lz.Bewertung),
                        Erforderlich = erforderlich,
                        Bestanden = lernzielBloecke.Count(b => (b.InklusiveNichtBestandene && !b.IsBewertungLeer) || b.Bewertung >= teilnehmerValidierungsResult.PruefungsKriterien.MindestNotenLeistung) >= erforderlich,
                        Lernzielform = lernzielForm,
                        LZID = lzId
                    };
                    teilnehmerValidierungsResult.EinsendearbeitenLeistungsBlockList.Add(lzGroup);
                    break;
                case Lernzielform.Zertifikat:
                    // Certificates and licences count the blocks' own Bestanden flags instead of
                    // comparing Bewertung, and their summary carries no Bewertung.
                    lzGroup = new LeistungsBlockItem
                    {
                        Erforderlich = erforderlich,
                        Bestanden = lernzielBloecke.Count(lz => lz.Bestanden) >= erforderlich,
                        Lernzielform = lernzielForm,
                        LZID = lzId
                    };
                    teilnehmerValidierungsResult.ZertifikateblockList.Add(lzGroup);
                    break;
                case Lernzielform.Lizenz:
                    lzGroup = new LeistungsBlockItem
                    {
                        Erforderlich = erforderlich,
                        Bestanden = lernzielBloecke.Count(lz => lz.Bestanden) >= erforderlich,
                        Lernzielform = lernzielForm,
                        LZID = lzId
                    };
                    teilnehmerValidierungsResult.LizenzenLeistungsBlockList.Add(lzGroup);
                    break;
                case Lernzielform.Assessment:
                    // Assessment, Webtest, Klausur and the thesis forms share one rule: count the
                    // blocks whose mean Bewertung is at least MindestNotenLeistung. They differ
                    // only in the list they fill; Assessment goes to the case-study list.
                    lzGroup = new LeistungsBlockItem
                    {
                        Bewertung = lernzielBloecke.Average(lz => lz.Bewertung),
                        Erforderlich = erforderlich,
                        Bestanden = lernzielBloecke.Count(b => b.Bewertung >= teilnehmerValidierungsResult.PruefungsKriterien.MindestNotenLeistung) >= erforderlich,
                        Lernzielform = lernzielForm,
                        LZID = lzId
                    };
                    teilnehmerValidierungsResult.FallstudienLeistungsblockList.Add(lzGroup);
                    break;
                case Lernzielform.Webtest:
                    lzGroup = new LeistungsBlockItem
                    {
                        Bewertung = lernzielBloecke.Average(lz => lz.Bewertung),
                        Erforderlich = erforderlich,
                        Bestanden = lernzielBloecke.Count(b => b.Bewertung >= teilnehmerValidierungsResult.PruefungsKriterien.MindestNotenLeistung) >= erforderlich,
                        Lernzielform = lernzielForm,
                        LZID = lzId
                    };
                    teilnehmerValidierungsResult.WebtestsLeistungsblockList.Add(lzGroup);
                    break;
                case Lernzielform.Klausur:
                    lzGroup = new LeistungsBlockItem
                    {
                        Bewertung = lernzielBloecke.Average(lz => lz.Bewertung),
                        Erforderlich = erforderlich,
                        Bestanden = lernzielBloecke.Count(b => b.Bewertung >= teilnehmerValidierungsResult.PruefungsKriterien.MindestNotenLeistung) >= erforderlich,
                        Lernzielform = lernzielForm,
                        LZID = lzId
                    };
                    teilnehmerValidierungsResult.KlausurenLeistungsblockList.Add(lzGroup);
                    break;
                case Lernzielform.Abschlussarbeit:
                // Bachelor and master theses go to the same list as Abschlussarbeit.
                case Lernzielform.Bachelorarbeit:
                case Lernzielform.Masterarbeit:
                    lzGroup = new LeistungsBlockItem
                    {
                        Bewertung = lernzielBloecke.Average(lz => lz.Bewertung),
                        Erforderlich = erforderlich,
                        Bestanden = lernzielBloecke.Count(b => b.Bewertung >= teilnehmerValidierungsResult.PruefungsKriterien.MindestNotenLeistung) >= erforderlich,
                        Lernzielform = lernzielForm,
                        LZID = lzId
                    };
                    teilnehmerValidierungsResult.AbschlussarbeitenLeistungsblockList.Add(lzGroup);
                    break;
                // Any other form adds no item.
                default:
                    break;
            }
        }

        // Returns the same instance it was given, already changed in place.
        return teilnehmerValidierungsResult;
    }
}
