/*
 * Closes a revision of a participant's submission: RevisionAbschließen loads the revision with
 * flags for final-grade relevance and form, turns a grade into a pass or fail, and passes the
 * result to an accept, reject or grade handler chosen by the kind of submission. The reject
 * handlers shown reset the submission's state and delete the revision row in one save labelled
 * "Revision (user)". They then write an entry to the separate protocol database through
 * InsertRevisionProtokoll. Every database method builds and disposes its own context from the
 * injected factories, so no tracked entities are shared between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Revision;

public partial class RevisionService {
    /// <summary>
    /// Context factories rather than contexts: each method creates a short-lived context, so
    /// entities loaded in one method are not tracked by another.
    /// </summary>
    private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
    private readonly IDbContextFactory<A1DokumenteContext> a1DokumenteContextFactory;
    private readonly IDbContextFactory<A1_ProtokollContext> a1ProtokollContextFactory;
    private readonly VerwaltungRepository a1VerwaltungRepository;
    private readonly TeilnehmerNotification a1TeilnehmerNotification;
    private readonly BildungspartnerNotification a1BildungspartnerNotification;
    private readonly TeilnehmerLernziele a1TeilnehmerLernziele;
    private readonly TeilnehmerPrüfungsanmeldung a1TeilnehmerPruefungsanmeldung;


    public RevisionService(IDbContextFactory<A1VerwaltungContext> verwaltungContext, IDbContextFactory<A1DokumenteContext> dokumenteContext,
        IDbContextFactory<A1_ProtokollContext> protokollContext, VerwaltungRepository verwaltungRepository, TeilnehmerNotification teilnehmerNotification,
        BildungspartnerNotification bildungspartnerNotification, TeilnehmerLernziele teilnehmerLernziele, TeilnehmerPrüfungsanmeldung teilnehmerPruefungsanmeldung) {
        a1VerwaltungContextFactory = verwaltungContext;
        a1DokumenteContextFactory = dokumenteContext;
        a1VerwaltungRepository = verwaltungRepository;
        a1TeilnehmerNotification = teilnehmerNotification;
        a1BildungspartnerNotification = bildungspartnerNotification;
        a1TeilnehmerLernziele = teilnehmerLernziele;
        a1ProtokollContextFactory = protokollContext;
        a1TeilnehmerPruefungsanmeldung = teilnehmerPruefungsanmeldung;
    }

    /// <summary>
    /// Returns false, without touching data, when neither bewertung nor bestanden is given or no
    /// revision has this id. Otherwise it returns the chosen handler's result. A supplied bewertung
    /// always takes precedence: it recomputes bestanden and overrides any bestanden the caller
    /// passed.
    /// </summary>
    public async Task<bool> RevisionAbschließen(int revisionId, int korrektorId, bool? bestanden = null, int? bewertung = null, string? bemerkung = null) {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        // In the translated query a missing link in these navigation chains yields null, which ??
        // false turns into false. A revision without a document therefore counts as neither
        // final-grade relevant nor an Ausbildungsnachweis.
        var revision = await context.Revisions
            .Where(s => s.RevisionID == revisionId)
            .Select(x => new {
                x.ModulLzDetailId,
                x.DokumentID,
                x.TeilnehmerModulId,
                x.Kurskey,
                EndnotenRelevanzDokument = x!.Dokument!.StudiumLZ!.KRLZ!.LZDetail!.LZ!.Endnote ?? false,
                EndnotenRelevanzModulDokument = (bool?)x!.StudiumLZModule!.ModulLZDetail.ModulLZ!.Endnote ?? false,
                IsAusbildungsnachweis = x!.Dokument!.StudiumLZ!.KRLZ!.LZDetail!.LZ!.LZForm == (int)Lernzielform.Ausbildungsnachweis
            })
            .FirstOrDefaultAsync();

        if (revision is not null && bewertung.HasValue) {
            // FirstOrDefaultAsync gives null when the course is missing or has no key; ?? default
            // then makes it 0, which matches neither key compared below.
            int notenschluessel = await context.Kurs
                .Where(s => s.KURSKEY == revision.Kurskey)
                .Select(x => x.STUDGANGKEYNavigation.Notenschluessel)
                .FirstOrDefaultAsync() ?? default;

            // Only with the points key is the raw value first converted through
            // GetErgebnisFromPunkte; the result replaces bewertung for the rest of the method,
            // including the grade passed to the handlers.
            bewertung = notenschluessel == (int)Notenschluessel.Punktebewertung ? Common.Notenberechnung.GetErgebnisFromPunkte(bewertung.Value) : bewertung;
            // Worked example: with the IHK key, 50 gives true and 49 false; with any other key, 5
            // gives true and 4 false.
            bestanden = notenschluessel == (int)Notenschluessel.IHK ? bewertung > 49 : bewertung > 4;
        } else if (bestanden.HasValue) {
            bestanden = bestanden.Value;
        } else {
            return false;
        }

        if (revision is not null) {
            // Checked first, so an Ausbildungsnachweis never reaches the document branch even when
            // it has a DokumentID. Only an explicit false rejects.
            if (revision.IsAusbildungsnachweis) {
                return bestanden is false ? await RevisionAusbildungsnachweisAblehnen(revisionId, korrektorId, bemerkung) : await RevisionAusbildungsnachweisAnnehmen(revisionId, korrektorId);
            }
            // A final-grade-relevant document without a bewertung is not handled here and falls
            // through to the module and practical-report checks.
            if (revision.DokumentID is not null) {
                if (!revision.EndnotenRelevanzDokument) {
                    return bestanden is false ? await RevisionDokumentAblehnen(revisionId, korrektorId) : await RevisionDokumentAnnehmen(revisionId, korrektorId);
                }
                if (bewertung.HasValue) {
                    return await RevisionDokumentAbschließen(revisionId, korrektorId, bewertung.Value);
                }
            }
            // Same pattern for module documents: accept or reject when not relevant for the final
            // grade, otherwise a grade is required.
            if (revision.ModulLzDetailId is not null) {
                if (!revision.EndnotenRelevanzModulDokument) {
                    return bestanden is false ? await RevisionModulDokumentAblehnen(revisionId, korrektorId) : await RevisionModulDokumentAnnehmen(revisionId, korrektorId);
                }
                if (bewertung.HasValue) {
                    return await RevisionModulDokumentAbschließen(revisionId, korrektorId, bewertung.Value);
                }
            }
            // Practical reports have no grading path; bestanden alone decides.
            if (revision.TeilnehmerModulId is not null) {
                return bestanden is false ? await RevisionPraxisDokumentAblehnen(revisionId, korrektorId) : await RevisionPraxisDokumentAnnehmen(revisionId, korrektorId);
            }
        }
        return false;
    }

    /// <summary>
    /// Rejects a document revision. It returns the document to an unsubmitted state, sets a new due
    /// date, deletes the revision and logs the rejection. Returns false when the revision or its
    /// document cannot be found.
    /// </summary>
    private async Task<bool> RevisionDokumentAblehnen(int revisionId, int korrektorId)
    {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        // Name used to label the save, plus the form and learning-goal name, which are read up
        // front for the protocol message.
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();
        int lernzielForm = context.Revisions.Where(s => s.RevisionID == revisionId).Select(x => x.Dokument.StudiumLZ.KRLZ.LZDetail.LZ.LZForm).FirstOrDefault();
        string? lz = context.Revisions.Where(s => s.RevisionID == revisionId).Select(x => x.Dokument.StudiumLZ.KRLZ.LZDetail.Bez).FirstOrDefault();

        // StudiumLZ is included because its Bestanden flag is reset below through this navigation.
        var original = context.Revisions.Include(a => a.Dokument)
                .ThenInclude(s => s.StudiumLZ)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        if (original?.Dokument is not null) {
            // A single-entry list is passed and entry [0] is read. The form is looked up in
            // StudiumLZData by the revision's DokumentID.
            DateTime? AbgabeFrist = (await a1TeilnehmerLernziele.CalculateAbgabefristen(new()
            {
                new TeilnehmerLeistung {Studid = original.Studid, KursKey = original.Kurskey, LernzielformId = context.StudiumLZData.Where(s => s.ID == original.DokumentID)
                    .Select(s => s.StudiumLZ.KRLZ.LZDetail.LZ.LZForm).FirstOrDefault()}}, original.Studid, original.Kurskey))[0].AbgabeFrist;

            // Clearing these dates and flags makes the document count as not yet submitted. The
            // new AbgabeDat is chosen in order. Off platform 1, an AbgabeDat of today or later
            // gets 7 days added. Otherwise, off platform 1, a computed deadline of today or later
            // gets 7 days added. On platform 1 it becomes the 15th of next month; on 3 or 20 March
            // this gives 15 April. Otherwise it is today plus 7 days.
            original.Dokument.KorrekturDat = null;
            original.Dokument.ZurueckDat = null;
            original.Dokument.StudiumLZ.Bestanden = null;
            original.Dokument.HasAusbilderCheck = null;
            original.Dokument.EinreichungDatum = null;
            original.Dokument.EingangDat = null;
            original.Dokument.EinreichungTyp = null;

            // Nachbesserungsfrist: auf Plattform 1 bis zum 15. des Folgemonats, ansonsten 7 Tage.
            original.Dokument.AbgabeDat = original.Dokument.AbgabeDat is { } dokAbgabedat && a1VerwaltungRepository.Settings.ChangelogPlattformId != 1 && dokAbgabedat >= DateTime.Today ? 
                dokAbgabedat.AddDays(7) : a1VerwaltungRepository.Settings.ChangelogPlattformId != 1 && AbgabeFrist is DateTime dAbgabeFrist && dAbgabeFrist >= DateTime.Today ? dAbgabeFrist.AddDays(7) :
                a1VerwaltungRepository.Settings.ChangelogPlattformId == 1 ? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15).AddMonths(1) : DateTime.Today.AddDays(7);

            // The revision removal and the document reset go into the same SaveChangesAsync, so
            // they are stored together. The label falls back to "-" when the user name is missing.
            context.Revisions.Remove(original);
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");

            // Written after the save through a separate context, so this entry is not part of the
            // save above. The form's enum name stands in when the learning goal has no name.
            await InsertRevisionProtokoll(korrektorId, original.ModulLzDetailId, $"{lz ?? ((Lernzielform)lernzielForm).ToString()} wurde abgelehnt", RevisionProtokollArt.Abgelehnt);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Rejects a practical-report revision only while PraxisberichtBestanden is not already true.
    /// Otherwise it returns false and leaves the revision in place.
    /// </summary>
    private async Task<bool> RevisionPraxisDokumentAblehnen(int revisionId, int korrektorId) {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();

        var original = context.Revisions.Include(a => a.TeilnehmerModul)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        if (original?.TeilnehmerModul is not null && !original.TeilnehmerModul.PraxisberichtBestanden.GetValueOrDefault(false)) {
            // Module name is read before the save for the protocol message.
            string? modulname = context.Moduls.Where(s => s.IDModul == original.TeilnehmerModul.ModulID).Select(x => x.ModulName).FirstOrDefault();
            // Bestanden is set to false here, not null, and the submission dates are cleared so
            // the report can be handed in again.
            original.TeilnehmerModul.PraxisberichtBestanden = false;
            original.TeilnehmerModul.EingangsDatum = null;
            original.TeilnehmerModul.EingereichtDatum = null;
            original.TeilnehmerModul.PraxisberichtHasAusbilderCheck = null;

            context.Revisions.Remove(original);
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");

            // The e-mail of the area of the course's study programme is passed with the
            // notification. The Anrede parameter becomes an empty string when the participant has
            // no formal salutation.
            string? email = context.StudentKurs.Where(s => s.STUDID == original.Studid && s.KURSKEY == original.Kurskey).Select(x => x.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.EMail).FirstOrDefault();
            a1TeilnehmerNotification.SendStudentAktionByUniqueName(original.Studid, original.Kurskey, StudentAktionUniqueNames.PraxisberichtZurueckRevision,
                email,
                parameter: new() { {"Anrede", context.StudentKurs.Where(s => s.STUDID == original.Studid && s.KURSKEY == original.Kurskey).Select(s => s.STUD.PIDNavigation.FormelleAnrede).FirstOrDefault() ?? string.Empty} });

            await InsertRevisionProtokoll(korrektorId, original.ModulLzDetailId, $"Der Praxisbericht \"{modulname}\" wurde abgelehnt", RevisionProtokollArt.Abgelehnt);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Follows the achievement links of the given StudiumLZ's template. For each link, it marks as
    /// passed the participant's first StudiumLZ in the same course whose template matches
    /// IDLeadsToAchieveLZDetail. Links without a match are skipped, and all changes go out in one
    /// save.
    /// </summary>
    private async Task SetAchievementsFromStudiumLz(int studid, string kurskey, int studiumLzId, string? sachbearbeiter) {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        // ToList materializes the links first, so the queries inside ForEach run separately
        // against the same context.
        context.StudiumLZs
            .Where(sz => sz.STUDID == studid && sz.Kurskey == kurskey && sz.ID == studiumLzId)
            .SelectMany(sz => sz.KRLZ.LZDetail.templ_LZDetail.templ_LZDetail_AchievementIDTemplateLZDetailBaseNavigations).ToList()
        .ForEach(folgeziel => {
            StudiumLZ? studiumLZ = context.StudiumLZs
                .Where(sz => sz.STUDID == studid && sz.Kurskey == kurskey)
                .Where(s => s.KRLZ.LZDetail.templ_LZDetailID == folgeziel.IDLeadsToAchieveLZDetail).FirstOrDefault();
            if (studiumLZ is not null)
                studiumLZ.Bestanden = true;
        });
        _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");
    }

    /// <summary>
    /// Adds one entry to the protocol database. The user name is read without tracking because it
    /// is only read. "Revision" is used when the corrector has no user record.
    /// </summary>
    private async Task InsertRevisionProtokoll(int korrektorId, int? dokumentId, string protokoll, RevisionProtokollArt protokollArt)
    {
        using A1VerwaltungContext verwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
        verwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        string? executedByUser = verwaltungContext.Benutzers.Where(b => b.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();

        //Execution im A1_Protokoll
        using A1_ProtokollContext protokollContext = a1ProtokollContextFactory.CreateDbContext();

        protokollContext.RevisionProtocol.Add(new()
        {
            ExecutedByUser = executedByUser ?? "Revision",
            ExecutionTime = DateTime.Now,
            ProtocolMessage = protokoll,
            RelatedDocumentID = dokumentId,
            RelatedKorrektorID = korrektorId,
            RevisionProtocolTyp = (int)protokollArt
        });
        _ = await protokollContext.SaveChangesAsync();
    }

    /// <summary>
    /// Starts a new attempt for a module learning goal. It resets the module's submission state,
    /// appends an attempt row and keeps a copy of the current file. When a document row exists, it
    /// archives that row, then deletes the live document and every revision for this participant,
    /// course and module. Nothing happens when the module entry is missing.
    /// </summary>
    private async Task InsertNewVersuch(int studid, string kurskey, int modulLzDetailId, int? semEinheitId, int? semEinheitDetailId, DateTime datum, string sachbearbeiter) {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        using A1DokumenteContext dokumenteContext = a1DokumenteContextFactory.CreateDbContext();

        StudiumLZModule? currentLZModule = await context.StudiumLZModules.Include(s => s.StudiumLZModuleVersuches).SingleOrDefaultAsync(s =>
                            s.STUDID == studid && s.KURSKEY == kurskey && s.ModulLZDetailID == modulLzDetailId);

        if (currentLZModule is not null) {
            // Attempt numbers count only attempts that have a grade. With two graded attempts, the
            // module's Versuch becomes 3 and the new row gets 4. The new row has no grade and is
            // added after counting, so it never counts itself.
            StudiumLZModuleVersuche studiumLZModulVersuch = new() {
                DatumEintrag = datum,
                KURSKEY = kurskey,
                ModulLZDetailID = modulLzDetailId,
                STUDID = studid,
                Versuch = currentLZModule.StudiumLZModuleVersuches.Count(v => v.Note != null) + 2,
                SeminarEinheitId = semEinheitId,
                SeminarEinheitDetailId = semEinheitDetailId
            };
            currentLZModule.Angemeldet = false;
            currentLZModule.KorrekturDatum = null;
            currentLZModule.ZurueckDatum = null;
            currentLZModule.EinreichungDatum = null;
            currentLZModule.EingangDatum = null;
            currentLZModule.Versuch = currentLZModule.StudiumLZModuleVersuches.Count(v => v.Note != null) + 1;
            currentLZModule.StudiumLZModuleVersuches.Add(studiumLZModulVersuch);
            // This save must come before IDVersuch is read below, where it names the copied file
            // and links the archive row.
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: sachbearbeiter);

            ModulLzDokumente? modulLzDokument = await dokumenteContext.ModulLzDokumente
                .SingleOrDefaultAsync(s => s.Studid == studid && s.Kurskey == kurskey && s.ModulLzDetailId == modulLzDetailId);

            try {
                DirectoryInfo dirInfo = new(a1VerwaltungRepository.A1Folders.LZDokumenteTeilnehmer);

                // Example: studid 12, kurskey "K1", detail 7 and attempt id 30 give M_12_K1_7.*
                // copied as M_12_K1_7_30 with the same extension. Only the first matching file is
                // copied.
                string path = "M_" + currentLZModule.STUDID.ToString() + "_" + currentLZModule.KURSKEY + "_" + currentLZModule.ModulLZDetailID.ToString();
                string pathnew = "M_" + currentLZModule.STUDID.ToString() + "_" + currentLZModule.KURSKEY + "_" + currentLZModule.ModulLZDetailID.ToString() + "_" + studiumLZModulVersuch.IDVersuch.ToString();
                FileInfo? file = dirInfo.GetFiles(path + ".*").FirstOrDefault();

                if (file is not null)
                    System.IO.File.Copy(file.FullName, file.FullName.Replace(path, pathnew));
            }
            catch { }

            if (modulLzDokument is not null) {
                // Archive row copies the live document; Created takes the live row's Modified
                // value.
                ModulLzDokumenteVersuche versuche = new() {
                    StudiumLzmoduleVersucheId = studiumLZModulVersuch.IDVersuch,
                    Dokument = modulLzDokument.Dokument,
                    Closed = modulLzDokument.Closed,
                    Created = modulLzDokument.Modified,
                    KorrektorId = modulLzDokument.KorrektorId,
                    Kurskey = modulLzDokument.Kurskey,
                    Studid = modulLzDokument.Studid,
                    Iddirectory = modulLzDokument.Iddirectory
                };
                _ = dokumenteContext.ModulLzDokumenteVersuche.Add(versuche);
                _ = await dokumenteContext.SaveChangesAsync();

                // ExecuteDeleteAsync deletes straight in the database without the labelled save.
                // The revisions are removed only in this branch, when a document row exists.
                _ = await context.Revisions.Where(s => s.ModulLzDetailId == currentLZModule.ModulLZDetailID && s.Studid == currentLZModule.STUDID &&
                        s.Kurskey == currentLZModule.KURSKEY).ExecuteDeleteAsync();
                _ = await dokumenteContext.ModulLzDokumente.Where(s => s.ModulLzDetailId == currentLZModule.ModulLZDetailID && s.Studid == currentLZModule.STUDID &&
                        s.Kurskey == currentLZModule.KURSKEY).ExecuteDeleteAsync();
            }
        }
    }

    /// <summary>
    /// Returns the participant's unlocked education-partner id, or null when there is none, plus a
    /// contact e-mail found in order. On platform 2 it tries the trainer's first private contact
    /// mail, then the contract partner's. When a partner exists and no mail was found, it tries the
    /// partner contact, then the partner's collective mail. The e-mail stays null when all of these
    /// are empty.
    /// </summary>
    private async Task<(int? bpid, string? bpEmail)> GetBildungspartnerEMail(int studid, string kurskey) {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        string? email = null;

        //Bildungspartner laut Studentkur
        int bpid = await context.BildungspartnerStudentKurs
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey && !(s.Gesperrt ?? false)).Select(x => x.BPID).FirstOrDefaultAsync();

        if (a1VerwaltungRepository.Settings.ChangelogPlattformId == 2) {
            var bpcontactEmail = context.StudentKurs
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
            .Select(x => new { ausbilderMail = x.AusbilderNavigation.Kontaktdatens.Count > 0  ? x.AusbilderNavigation.Kontaktdatens.First().EmailPriv : string.Empty, 
            vertragspartnerMail = x.VertragspartnerNavigation.Kontaktdatens.Count > 0 ? x.VertragspartnerNavigation.Kontaktdatens.First().EmailPriv : string.Empty }).FirstOrDefault();

            if (bpcontactEmail is not null) {
                // Falls back to the contract partner's mail when the trainer's is empty or
                // whitespace, even if that one is empty too.
                string bpContactEmail = !string.IsNullOrWhiteSpace(bpcontactEmail.ausbilderMail) ? bpcontactEmail.ausbilderMail : bpcontactEmail.vertragspartnerMail;
                email = bpContactEmail;
            }
        }

        if (bpid > 0 && string.IsNullOrWhiteSpace(email)) {
            //PAK-BP-Kontakt laut Studentkur
            string? pakBpContact = context.BildungspartnerKontaktAzubis
                .Where(s => s.BPStudentKursNavigation.STUDID == studid && s.BPStudentKursNavigation.KURSKEY == kurskey)
                .Select(s => s.BPContact.Email).FirstOrDefault();

            if (!string.IsNullOrEmpty(pakBpContact)) {
                email = pakBpContact;
            } else {
                //Sammelmail des BP
                string sammelmail = context.Bildungspartners.Where(s => s.BPID == bpid).Select(x => x.Email).FirstOrDefault() ?? string.Empty;

                if (!string.IsNullOrWhiteSpace(sammelmail))
                    email = sammelmail;
            }
        }

        // An e-mail found on platform 2 is still returned when no partner id exists.
        return bpid <= 0 ? (null, email) : (bpid, email);
    }
}
