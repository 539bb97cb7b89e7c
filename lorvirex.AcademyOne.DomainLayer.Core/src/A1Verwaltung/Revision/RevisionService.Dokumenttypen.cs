/*
 * Closes revisions for several kinds of submitted work by accepting them, grading them or sending
 * them back. Each method opens its own context from the factory, looks up the corrector's user
 * name to label the save, loads the revision together with the item it targets, then sets dates,
 * grade and pass flags and saves. After saving, it writes a protocol entry through
 * InsertRevisionProtokoll. Depending on the outcome, it also records achievements or opens a new
 * attempt. A method returns false when the revision or its target item cannot be found.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Revision;

public partial class RevisionService {

    /// <summary>
    /// The pass rule of RevisionAbschließen for a grade already converted there: the IHK key
    /// passes above 49, any other key above 4.
    /// </summary>
    private static async Task<bool> IsBestanden(A1VerwaltungContext context, string kurskey, int bewertung)
    {
        // A missing course or a null key falls back to 0 through ?? default. That case is judged
        // by the non-IHK rule unless 0 is the IHK value.
        int notenschluessel = await context.Kurs
            .Where(s => s.KURSKEY == kurskey)
            .Select(x => x.STUDGANGKEYNavigation.Notenschluessel)
            .FirstOrDefaultAsync() ?? default;
        // Both limits are exclusive. Under IHK a grade of 50 passes and 49 fails. Under any other
        // key 5 passes and 4 fails.
        return notenschluessel == (int)Notenschluessel.IHK ? bewertung > 49 : bewertung > 4;
    }

    /// <summary>
    /// Accepting stores no grade. It marks the learning goal as passed and attended and closes the
    /// revision.
    /// </summary>
    private async Task<bool> RevisionDokumentAnnehmen(int revisionId, int korrektorId)
    {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        // An unknown corrector gives null, and the save label then reads "Revision (-)".
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();
        // Both values are read with their own queries, before the revision is loaded. A revision
        // without this chain gives form 0 and a null description.
        int lernzielForm = context.Revisions.Where(s => s.RevisionID == revisionId).Select(x => x.Dokument.StudiumLZ.KRLZ.LZDetail.LZ.LZForm).FirstOrDefault();
        string? lz = context.Revisions.Where(s => s.RevisionID == revisionId).Select(x => x.Dokument.StudiumLZ.KRLZ.LZDetail.Bez).FirstOrDefault();

        // StudiumLZ has to be included so that the flag changes below are tracked and saved with
        // the document.
        var original = context.Revisions.Include(a => a.Dokument)
                .ThenInclude(s => s.StudiumLZ)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        // If the revision, its document or its learning goal is missing, nothing is changed and
        // false is returned.
        if (original?.Dokument?.StudiumLZ is not null) {
            original.Dokument.KorrekturDat = DateTime.Now;
            original.Dokument.ZurueckDat = DateTime.Now;
            original.Dokument.StudiumLZ.Bestanden = true;
            original.Dokument.StudiumLZ.Teilnahme = true;
            original.RevisionFinished = DateTime.Now;
            // Returning dates, pass flags and the revision's finish time are stored in one save.
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");

            await SetAchievementsFromStudiumLz(original.Studid, original.Kurskey, original.Dokument.StudiumLZ.ID, sachbearbeiter);
            // The protocol names the goal by its description. Without one, it uses the name of the
            // learning-goal form.
            await InsertRevisionProtokoll(korrektorId, original.DokumentID, $"{lz ?? ((Lernzielform)lernzielForm).ToString()} wurde angenommen", RevisionProtokollArt.RevisionAbschluss);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike accepting, this stores the grade and derives the pass flag from it with IsBestanden.
    /// </summary>
    private async Task<bool> RevisionDokumentAbschließen(int revisionId, int korrektorId, int bewertung)
    {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();
        int lernzielForm = context.Revisions.Where(s => s.RevisionID == revisionId).Select(x => x.Dokument.StudiumLZ.KRLZ.LZDetail.LZ.LZForm).FirstOrDefault();
        string? lz = context.Revisions.Where(s => s.RevisionID == revisionId).Select(x => x.Dokument.StudiumLZ.KRLZ.LZDetail.Bez).FirstOrDefault();

        var original = context.Revisions.Include(a => a.Dokument)
                .ThenInclude(s => s.StudiumLZ)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        if (original?.Dokument?.StudiumLZ is not null) {
            // The pass check runs on the same context before any field is changed. It reads the
            // grading key through the course of the revision.
            bool bestanden = await IsBestanden(context, original.Kurskey, bewertung);

            original.Dokument.KorrekturDat = DateTime.Now;
            original.Dokument.ZurueckDat = DateTime.Now;
            original.Dokument.StudiumLZ.Bewertung = bewertung;
            original.Dokument.StudiumLZ.Bestanden = bestanden;
            original.Dokument.StudiumLZ.Teilnahme = true;
            // The grade is also kept as text on the revision. A 3, for example, is stored as "3".
            original.EndNote = bewertung.ToString();
            original.RevisionFinished = DateTime.Now;
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");

            // Achievements are recorded only for a passed grade. A failed grade is still saved and
            // logged.
            if (bestanden)
                await SetAchievementsFromStudiumLz(original.Studid, original.Kurskey, original.Dokument.StudiumLZ.ID, sachbearbeiter);
            await InsertRevisionProtokoll(korrektorId, original.DokumentID, $"{lz ?? ((Lernzielform)lernzielForm).ToString()} wurde mit {bewertung} bewertet", RevisionProtokollArt.RevisionAbschluss);

            return true;
        }
        return false;
    }

    /// <summary>
    /// An Ausbildungsnachweis is accepted like any other document.
    /// </summary>
    private async Task<bool> RevisionAusbildungsnachweisAnnehmen(int revisionId, int korrektorId)
    {
        // No extra handling applies, so the general acceptance path decides the result.
        return await RevisionDokumentAnnehmen(revisionId, korrektorId);
    }

    /// <summary>
    /// Keeps the corrector's remark on the trainee's goal, returns the Ausbildungsnachweis like any
    /// other rejected document and tells the education partner, with the remark.
    /// </summary>
    private async Task<bool> RevisionAusbildungsnachweisAblehnen(int revisionId, int korrektorId, string? bemerkung)
    {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();
        var original = context.Revisions.Include(a => a.Dokument)
                .ThenInclude(s => s.StudiumLZ)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        // A blank remark skips this save and leaves any earlier Bemerkung in place. A non-blank
        // one is stored in its own save before the rejection runs.
        if (original?.Dokument?.StudiumLZ is not null && !string.IsNullOrWhiteSpace(bemerkung)) {
            original.Dokument.StudiumLZ.Bemerkung = bemerkung;
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");
        }

        // The partner is notified only when the revision exists and RevisionDokumentAblehnen
        // reports success. A failed rejection returns false even if the remark was already saved.
        if (original is not null && await RevisionDokumentAblehnen(revisionId, korrektorId)) {
            (int? bpid, string? bpEmail) = await GetBildungspartnerEMail(original.Studid, original.Kurskey);
            // Without a partner id no mail is sent, but the method still returns true. The address
            // may be null.
            if (bpid is int bpId)
                a1BildungspartnerNotification.SendBildungspartnerAktionByUniqueName(bpId, StudentAktionUniqueNames.AusbildungsnachweisZurueckRevision, mailTo: bpEmail,
                    bpNvc: new() { { "Bemerkung", bemerkung ?? string.Empty } });
            return true;
        }
        return false;
    }

    /// <summary>
    /// This variant targets a module learning goal rather than a document. It records no
    /// achievements.
    /// </summary>
    private async Task<bool> RevisionModulDokumentAnnehmen(int revisionId, int korrektorId)
    {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();

        var original = context.Revisions.Include(a => a.StudiumLZModule)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        if (original?.StudiumLZModule is not null) {
            // A missing module description leaves the protocol text starting with a space, as in "
            // wurde angenommen".
            string? lz = context.ModulLZDetails.Where(s => s.IDModulLZDetail == original.StudiumLZModule.ModulLZDetailID).Select(x => x.Bezeichnung).FirstOrDefault();
            original.StudiumLZModule.KorrekturDatum = DateTime.Now;
            original.StudiumLZModule.ZurueckDatum = DateTime.Now;
            original.StudiumLZModule.Bestanden = true;
            original.StudiumLZModule.Teilnahme = true;
            original.RevisionFinished = DateTime.Now;
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");

            // For module revisions, ModulLzDetailId is passed where the document variants pass
            // DokumentID.
            await InsertRevisionProtokoll(korrektorId, original.ModulLzDetailId, $"{lz} wurde angenommen", RevisionProtokollArt.RevisionAbschluss);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Rejecting resets the module item and deletes the revision instead of finishing it. The new
    /// deadline works as follows. Off platform 1, a deadline of today or later moves on 7 days, so
    /// the 10th becomes the 17th, while a past or missing one becomes today plus 7. On platform 1
    /// it is always the 15th of the next month, so any day in May gives 15 June.
    /// </summary>
    private async Task<bool> RevisionModulDokumentAblehnen(int revisionId, int korrektorId)
    {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();

        var original = context.Revisions.Include(a => a.StudiumLZModule)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        if (original?.StudiumLZModule is not null) {
            string? lz = context.ModulLZDetails.Where(s => s.IDModulLZDetail == original.StudiumLZModule.ModulLZDetailID).Select(x => x.Bezeichnung).FirstOrDefault();

            // As with a rejected document, the module item returns to the not-yet-submitted state
            // so the trainee can resubmit.
            original.StudiumLZModule.KorrekturDatum = null;
            original.StudiumLZModule.ZurueckDatum = null;
            original.StudiumLZModule.Bestanden = false;
            original.StudiumLZModule.HasAusbilderCheck = null;
            original.StudiumLZModule.EinreichungDatum = null;
            original.StudiumLZModule.EingangDatum = null;
            original.StudiumLZModule.EinrechungTypID = null;

            // Nachbesserungsfrist: auf Plattform 1 bis zum 15. des Folgemonats, ansonsten 7 Tage.
            original.StudiumLZModule.AbgabeDatum = original.StudiumLZModule.AbgabeDatum is { } abgabeDatum && a1VerwaltungRepository.Settings.ChangelogPlattformId != 1 && abgabeDatum >= DateTime.Today ?
                abgabeDatum.AddDays(7) : a1VerwaltungRepository.Settings.ChangelogPlattformId == 1 ? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15).AddMonths(1) : DateTime.Today.AddDays(7);

            // The revision row is deleted rather than marked finished. The tracked entity stays in
            // memory, so its ModulLzDetailId can still be read for the protocol below.
            context.Revisions.Remove(original);
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");

            // Rejections are logged with the Abgelehnt type rather than RevisionAbschluss.
            await InsertRevisionProtokoll(korrektorId, original.ModulLzDetailId, $"{lz} wurde abgelehnt", RevisionProtokollArt.Abgelehnt);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Grades a module item with the same pass rule as documents. A failed grade opens a new
    /// attempt instead of recording achievements.
    /// </summary>
    private async Task<bool> RevisionModulDokumentAbschließen(int revisionId, int korrektorId, int bewertung)
    {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();

        // StudentSeminar is loaded because its SeminarEinheit is passed on when a new attempt is
        // created. A null seminar passes null.
        var original = context.Revisions.Include(a => a.StudiumLZModule)
                .ThenInclude(s => s.StudentSeminar)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        if (original?.StudiumLZModule is not null) {
            StudiumLZModule modul = original.StudiumLZModule;
            string? lz = context.ModulLZDetails.Where(s => s.IDModulLZDetail == modul.ModulLZDetailID).Select(x => x.Bezeichnung).FirstOrDefault();
            // The pass check runs before the module fields change. The course key comes from the
            // revision, not from the module item.
            bool bestanden = await IsBestanden(context, original.Kurskey, bewertung);

            modul.KorrekturDatum = DateTime.Now;
            modul.ZurueckDatum = DateTime.Now;
            modul.Bewertung = bewertung;
            modul.Bestanden = bestanden;
            modul.Teilnahme = true;
            original.EndNote = bewertung.ToString();
            original.RevisionFinished = DateTime.Now;
            // The grade, the pass flag and the revision's finish time are stored before the
            // protocol entry and any new attempt are written.
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");

            await InsertRevisionProtokoll(korrektorId, original.ModulLzDetailId, $"{lz} wurde mit {bewertung} bewertet", RevisionProtokollArt.RevisionAbschluss);

            // A failed attempt is archived and the module item is opened for the next attempt.
            if (!bestanden)
                await InsertNewVersuch(modul.STUDID, modul.KURSKEY, modul.ModulLZDetailID, modul.StudentSeminar?.SeminarEinheit, null, DateTime.Now, $"Revision ({sachbearbeiter ?? "-"})");

            return true;
        }
        return false;
    }

    /// <summary>
    /// A practice report is accepted by setting only PraxisberichtBestanden. No grade or dates are
    /// set on the participant module.
    /// </summary>
    private async Task<bool> RevisionPraxisDokumentAnnehmen(int revisionId, int korrektorId) {
        using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();
        string? sachbearbeiter = context.Benutzers.Where(s => s.id == korrektorId).Select(x => x.Benutzername).FirstOrDefault();

        var original = context.Revisions.Include(a => a.TeilnehmerModul)
                .SingleOrDefault(r => r.RevisionID == revisionId);

        if (original?.TeilnehmerModul is not null) {
            // The module name is read separately. If it is missing, the protocol text contains
            // empty quotes.
            string? modulname = context.Moduls.Where(s => s.IDModul == original.TeilnehmerModul.ModulID).Select(x => x.ModulName).FirstOrDefault();
            original.TeilnehmerModul.PraxisberichtBestanden = true;
            original.RevisionFinished = DateTime.Now;
            _ = await context.SaveChangesAsync(null, default, sachbearbeiter: $"Revision ({sachbearbeiter ?? "-"})");

            // The protocol entry uses the revision's ModulLzDetailId, as the module variants do.
            await InsertRevisionProtokoll(korrektorId, original.ModulLzDetailId, $"Der Praxisbericht \"{modulname}\" wurde angenommen", RevisionProtokollArt.RevisionAbschluss);

            return true;
        }

        // False here means the revision or its participant module was not found, and nothing is
        // saved.
        return false;
    }
}
