/*
 * Checks whether a participant's course records match the current course policy and brings the
 * participant's LH records into line with it. Each public method creates its own short-lived
 * verwaltung context from the injected factory. The four check methods each compare one kind of
 * record (LZ, seminar, LH, documents) between the course policy and the participant and return
 * true only when they agree. The synchronize method compares LH entries by template id. It adds
 * missing entries, moves unsent shipping dates and removes unsent surplus entries. It then saves
 * everything in one call, with or without a protocol depending on the caller's data.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Dokumente;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {
        private readonly VerwaltungRepository verwaltungRepository;
        /// <summary>
        /// Contexts are created per call from these factories rather than held, so concurrent calls
        /// on one instance never share a context.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        private readonly IDbContextFactory<A1DokumenteContext> a1DokumenteContextFactory;
        private readonly IDbContextFactory<A1_ProtokollContext> a1ProtokollContextFactory;

        public TeilnehmerSynchronizer(VerwaltungRepository repository, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung, IDbContextFactory<A1DokumenteContext> contextFactoryDokumente, IDbContextFactory<A1_ProtokollContext> protokollContextFactory)
        {
            a1VerwaltungContextFactory = contextFactoryVerwaltung;
            a1DokumenteContextFactory = contextFactoryDokumente;
            a1ProtokollContextFactory = protokollContextFactory;
            verwaltungRepository = repository;
        }

        /// <summary>
        /// Returns false as soon as any policy LZ either has no participant entry or has a
        /// qualifying entry whose date differs from the expected date.
        /// </summary>
        public async Task<bool> CheckKursrichtlinieLZSynchronizeStatusAsync(int studid, string kurskey)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            // These queries are read-only, so tracking is switched off; nothing here is ever
            // saved.
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            var isSynchron = true;
            var kursrichlinieLZ = await GetKursrichtlinieLzAsync(kurskey);
            // Null flags become false, and a null LZ date becomes DateTime.MinValue, so a missing
            // date counts as a mismatch in the date check below.
            var studiumLz = await a1VerwaltungContext.StudiumLZs.Where(s => s.Kurskey == kurskey && s.STUDID == studid).Select(slz => new StudiumLzViewModel
            {
                Angemeldet = slz.angemeldet ?? false,
                Bestanden = slz.Bestanden ?? false,
                HasBewertung = slz.Bewertung != null,
                HasEinreichung = slz.StudiumLZData.Any(d => d.EingangDat != null && d.EinreichungDatum != null),
                KursBeginn = slz.StudentKur.KURSKEYNavigation.Beginn,
                KursrichtlinieLzId = slz.KRLZID ?? null,
                LzDatum = slz.LZDatum ?? DateTime.MinValue,
                Teilnahme = slz.Teilnahme ?? false,
                TemplateLzDetailId = slz.KRLZ.LZDetail.templ_LZDetailID
            }).ToListAsync();

            kursrichlinieLZ.ForEach(krlz =>
            {

                // The expected LZ date is the course start plus this many months. For example,
                // VorschlagMonat 3 means the start date shifted three months, compared by calendar
                // day only.
                var addMonth = krlz.VorschlagMonat;

                // A participant entry counts as present if it matches either by policy LZ id or by
                // template detail id.
                if (!studiumLz.Any(x => x.KursrichtlinieLzId == krlz.KursrichtlinieLzId || x.TemplateLzDetailId == krlz.TemplateLzDetailId))
                {
                    isSynchron = false;
                }
                else
                {
                    // The date is checked only for untouched entries: not passed, not registered,
                    // not attended and with no submission, but having a Bewertung. Only entries
                    // matched by policy id qualify, not those matched by template. A null course
                    // start falls back to DateTime.MinValue before adding months.
                    if (studiumLz.Where(u => !u.Bestanden && !u.Angemeldet && u.HasBewertung && !u.Teilnahme && !u.HasEinreichung).Any(k => k.KursrichtlinieLzId == krlz.KursrichtlinieLzId && k.LzDatum.Date != k.KursBeginn.GetValueOrDefault().AddMonths(addMonth).Date))
                    {
                        isSynchron = false;
                    }
                }
            });

            return isSynchron;
        }

        public async Task<bool> CheckKursrichtlinieSeminarSynchronizeStatusAsync(int studid, string kurskey)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // ToHashSet runs the query synchronously. A null Aktuell counts as inactive.
            var kursrichtlinieSems = a1VerwaltungContext.KursrichtlinieSems.Where(k => k.KURSKEY == kurskey && (k.Aktuell ?? false)).Select(s => s.KRSEMID).ToHashSet();

            var studiumSems = a1VerwaltungContext.StudiumSems.Where(s => s.KURSKEY == kurskey && s.STUDID == studid && s.KRSEMID != null).Select(slz => slz.KRSEMID.Value).ToHashSet();
            // Checks set equality by testing that both differences are empty. Policy {1,2} against
            // participant {1} leaves {2}, so the result is false. Duplicates collapse in the sets.
            return await Task.FromResult(!kursrichtlinieSems.Except(studiumSems).Any() && !studiumSems.Except(kursrichtlinieSems).Any());
        }

        public async Task<bool> CheckKursrichtlinieLHSynchronizeStatusAsync(int studid, string kurskey)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // Only policy LHs whose linked LH is marked Aktuell take part; entries without a
            // linked LH are excluded.
            var kursrichlinieLHs = a1VerwaltungContext.KursrichtlinieLHs.Where(k => k.LH != null && k.LH.Aktuell == true && k.KURSKEY == kurskey).Select(s => s.KRLHID).ToHashSet();
            var studiumLHs = a1VerwaltungContext.StudiumLHs.Where(s => s.KURSKEY == kurskey && s.STUDID == studid).Select(slz => slz.KRLHID).ToHashSet();
            return await Task.FromResult(!kursrichlinieLHs.Except(studiumLHs).Any() && !studiumLHs.Except(kursrichlinieLHs).Any());
        }

        public async Task<bool> CheckKursDokumenteSynchronizeStatusAsync(int studid, string kurskey)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // If the participant has no StudentKurs row for this course, tnvariante is null. In
            // that case only documents without a variant are expected.
            var tnvariante = await a1VerwaltungContext.StudentKurs
                .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                .Select(s => s.StudiengangVariante).FirstOrDefaultAsync();

            // With a variant, documents with no variant plus those with the same variant are
            // expected; without one, only variant-less documents.
            var kursDokumente = a1VerwaltungContext.KursDokumentes.Where(k => k.KURSKEY == kurskey && (tnvariante != null ? (k.StudiengangVariante == null || k.StudiengangVariante == tnvariante) : k.StudiengangVariante == null)).Select(s => s.KursDokId).ToHashSet();

            var studiumDokumente = a1VerwaltungContext.StudiumDokumentes.Where(s => s.KURSKEY == kurskey && s.STUDID == studid && s.KursDokID != null).Select(slz => slz.KursDokID.Value).ToHashSet();
            return await Task.FromResult(!kursDokumente.Except(studiumDokumente).Any() && !studiumDokumente.Except(kursDokumente).Any());
        }

        /// <summary>
        /// Express participants skip all LH changes, but the save and result handling below still
        /// run.
        /// </summary>
        public async Task<TeilnehmerSynchronizationResult> SynchronizeStudiumLHWithKursrichtlinieLHAsync(int studid, string kurskey, string sachbearbeiter)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            var teilnehmer = await GetBaseTeilnehmerForSynchronizationAsync(studid, kurskey);
            var tnSyncResult = new TeilnehmerSynchronizationResult() { Studid = teilnehmer.Studid, KursKey = teilnehmer.KursKey };

            if (!teilnehmer.IsExpress)
            {
                /* Für die Synchronisation der LH relevante Daten laden */
                var kursrichtlinieLHTask = GetKursrichtlinieLhAsync(teilnehmer.KursKey); // Richtlinie-LHs
                var studiumLhTask = GetTeilnehmerStudiumLhAsync(teilnehmer.Studid, teilnehmer.KursKey); // TN-LHs
                var studiengangTask = GetStudiengangAsync(teilnehmer.StudiengangKey); // Studiengang

                // The three loads run concurrently; their results are read only after all have
                // finished.
                await Task.WhenAll(kursrichtlinieLHTask, studiumLhTask, studiengangTask);

                teilnehmer.StudiumLh = studiumLhTask.Result;
                var studiengang = studiengangTask.Result;
                // The loaded Studiengang is completed with the course key and the policy LHs
                // before it is used for the comparison.
                studiengang.KursKey = kurskey;
                studiengang.KursRichtLinieLh = kursrichtlinieLHTask.Result;

                // aktuelle Versandadresse
                var currentVersandAdresseTask = GetCurrentVersandAdresseAndIsOnlineAsync(teilnehmer); // Online und Versandadresse

                await Task.WhenAll(currentVersandAdresseTask);

                // The address and online flag are needed before adding, because new LH entries
                // copy them.
                teilnehmer.AkuelleVersandAdresse = currentVersandAdresseTask.Result.Item1;
                teilnehmer.Online = currentVersandAdresseTask.Result.Item2;

                // Comparison is by template LH id, not by policy LH id. Only active policy LHs
                // with a template id count.
                var kursrichtlinieLhTemplateLhIds = studiengang.KursRichtLinieLh.Where(k => k.TemplateLhId != null && k.Aktuell).Select(k => k.TemplateLhId).ToHashSet();
                var studiumLhTemplateLhIds = teilnehmer.StudiumLh.Select(s => s.TemplateLhId).ToHashSet();

                var studiumlhTemplLhIdsToAdd = kursrichtlinieLhTemplateLhIds.Except(studiumLhTemplateLhIds).ToHashSet();
                // Participant entries with a null template id can never be in the policy set. Any
                // that are unsent therefore fall into the delete list.
                var studiumLhTemplateLhIdsToDelete = studiumLhTemplateLhIds.Except(kursrichtlinieLhTemplateLhIds).ToHashSet();
                var studiumlhTemplLhIdsToSynchronize = kursrichtlinieLhTemplateLhIds.Intersect(studiumLhTemplateLhIds).ToHashSet();

                studiengang.KursRichtLinieLh.Where(k => studiumlhTemplLhIdsToAdd.Contains(k.TemplateLhId)).ToList().ForEach(kursrichtlinieLh =>
                {
                    // New entries take the policy's regular shipping date and the participant's
                    // current online flag and address.
                    var studiumlh = new StudiumLH
                    {
                        KRLHID = kursrichtlinieLh.KursrichtlinieLhId,
                        online = teilnehmer.Online,
                        Adresse = teilnehmer.AkuelleVersandAdresse,
                        STUDID = studid,
                        KURSKEY = kurskey,
                        Versanddatum = kursrichtlinieLh.RegVersandDatum
                    };
                    a1VerwaltungContext.StudiumLHs.Add(studiumlh);
                });

                // With an individual curriculum, existing entries keep their dates; only additions
                // and deletions apply.
                if (!teilnehmer.HatIndividuellenLehrplan)
                {
                    studiengang.KursRichtLinieLh.Where(s => studiumlhTemplLhIdsToSynchronize.Contains(s.TemplateLhId)).ToList().ForEach(kursrichtlinieLh =>
                    {
                        // If several participant entries share a template id, only the first one
                        // is considered.
                        var studiumlh = teilnehmer.StudiumLh.FirstOrDefault(s => s.TemplateLhId == kursrichtlinieLh.TemplateLhId);
                        if (studiumlh != null)
                        {
                            // Already-sent entries are never changed; only an unsent entry whose
                            // date differs is updated.
                            if (studiumlh.VerschicktDatum == null && studiumlh.VersandDatum != kursrichtlinieLh.RegVersandDatum)
                            {
                                // The row is loaded through the tracking context so that assigning
                                // the date below is picked up by the save.
                                var slh = a1VerwaltungContext.StudiumLHs.FirstOrDefault(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.KRLHID == studiumlh.KursrichtlinieLhId);

                                if (slh != null)
                                {
                                    slh.Versanddatum = kursrichtlinieLh.RegVersandDatum;
                                }
                            }
                        }

                    });
                }

                // Sent entries are kept even when their template no longer appears in the policy.
                var studiumLhToDelete = teilnehmer.StudiumLh
                    .Where(s => s.VerschicktDatum == null && studiumLhTemplateLhIdsToDelete.Contains(s.TemplateLhId))
                    .Select(s => s.KursrichtlinieLhId).ToList();

               var studien = a1VerwaltungContext.StudiumLHs.Where(slh => slh.STUDID == studid && slh.KURSKEY == kurskey && studiumLhToDelete.Contains(slh.KRLHID)).ToList();

               // Removal, like the additions and updates, only takes effect at the save below.
               a1VerwaltungContext.StudiumLHs.RemoveRange(studien);
            }

            // The protocol-writing save is used only when a protocol factory exists and a
            // non-blank Sachbearbeiter is given; otherwise a plain save is done.
            if (a1ProtokollContextFactory != null && !string.IsNullOrWhiteSpace(sachbearbeiter))
            {
                try
                {
                    await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.Normal, sachbearbeiter);
                    tnSyncResult.Success = true;
                }
                catch (Exception ex)
                {
                    // Save failures are not rethrown; callers must check Success and Exception on
                    // the result.
                    tnSyncResult.Exception = ex;
                    tnSyncResult.Success = false;
                }
            }
            else
            {
                try
                {
                    await a1VerwaltungContext.SaveChangesAsync();
                    tnSyncResult.Success = true;
                }
                catch (Exception ex)
                {
                    tnSyncResult.Exception = ex;
                    tnSyncResult.Success = false;
                }
            }

            // Studid and KursKey on the result come from the loaded participant, not directly from
            // the arguments.
            return tnSyncResult;
        }
    }
}
