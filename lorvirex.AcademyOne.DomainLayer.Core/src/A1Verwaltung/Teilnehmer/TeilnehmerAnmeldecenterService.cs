/*
 * Reads a student's open application files and their requirements from the administration database
 * and shapes them into view models for the registration centre, and stores the student's chosen
 * admission route. Every public method creates its own context from the factory and disposes it
 * when it returns. The read methods switch change tracking off. CheckAkten, GetAktenInformationen,
 * GetStudentAkte and GetAktenUploadInfos each filter by studid, and GetStudentAkte and
 * GetAktenUploadInfos also filter by a file or requirement id. CreateLink, helped by AllIndexesOf,
 * turns marker pairs in requirement descriptions into HTML anchors. SetZulassungsWeg first flags
 * requirements that the route makes unnecessary, then saves them together with the route in one
 * SaveChangesAsync call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldecenter;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    /// <summary>
    /// No context is kept in a field. The only instance state is the factory and the two marker
    /// strings, which no method reassigns.
    /// </summary>
    public class TeilnehmerAnmeldecenterService
    {
        private const string DecryptionKey = "<DECRYPTION_KEY>";

        /// <summary>
        /// The factory is the source of a fresh, short-lived context for each call.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

        /// <summary>
        /// The start and end markers enclose a "label,url" segment inside a description. CreateLink
        /// pairs them up in order of appearance.
        /// </summary>
        private string sPlaceholderStartLINK = "%%StartLINK%%";
        private string sPlaceholderEndLINK = "%%EndLINK%%";

        #region Konstruktor

        public TeilnehmerAnmeldecenterService(IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory)
        {
            this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
        }

        #endregion

        /// <summary>
        /// Builds one drawer entry per open file in two phases. The database query projects only
        /// the needed columns. An in-memory Select then composes the label and looks up the
        /// admission route per file. The result is empty when the student has no matching file.
        /// </summary>
        public async Task<List<AnmeldecenterDrawerItem>> CheckAkten(int studid)
        {
            List<AnmeldecenterDrawerItem> items;

            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            // Nothing read here is saved, so the entities do not need to be tracked.
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // Only open files count: files of Bereich 9 for this student that are unchecked and
            // neither withdrawn nor hidden, with null flags treated as false.
            items = (await a1VerwaltungContext.StudentAktens
                .Where(a =>
                    a.STUDGANGKEYNavigation.Bereich == 9 &&
                    a.STUDID == studid &&
                    a.AkteIsChecked == false &&
                    (a.IsVertragRuecktritt ?? false) == false &&
                    (a.IsHidden ?? false) == false
                ).Select(x => new
                {
                    ID = x.StudentAkteId,
                    Studiengang = x.STUDGANGKEY,
                    Start = x.WunschStartDatum,
                    x.STUD.PIDNavigation.Zulassungsweg
                }).ToListAsync())
                .Select(x =>
                {
                    var item = new AnmeldecenterDrawerItem();
                    item.AkteId = x.ID;
                    // The label uses the course key as stored, plus the month name from the
                    // current culture. For example, the key "BWL" with a start date in March 2025
                    // becomes "BWL [March 2025]" under an English culture. Without a start date,
                    // the key alone is shown.
                    item.Text = x.Start.HasValue ?
                        $"{x.Studiengang} [{x.Start.Value:MMMM yyyy}]" :
                        x.Studiengang;

                    // Every entry gets the same icon name.
                    item.Icon = "user";
                    // This runs after materialisation, so it issues one query per file while the
                    // context from the using declaration is still alive.
                    item.Zulassungsweg = x.Zulassungsweg.HasValue ?
                        a1VerwaltungContext.Zulassungsweges.Where(z => z.Id == x.Zulassungsweg.Value).Select(s => new ZulassungswegItem
                        {
                            Beschreibung = s.Beschreibung,
                            Bezeichnung = s.Bezeichnung,
                            Id = s.Id
                        }).FirstOrDefault() : null;

                    return item;
                }).ToList();

            // With a single file the course name is replaced by a generic label. With zero or
            // several files the course and start labels stay.
            if (items.Count == 1)
                items.First().Text = "Deine Uploads";

            return items;
        }

        /// <summary>
        /// Returns one summary per open file, each with the requirements that are relevant to it.
        /// The query computes per-requirement flags in SQL. The in-memory step then adds the course
        /// name and converts link markers in descriptions.
        /// </summary>
        public async Task<List<AktenInfo>> GetAktenInformationen(int studid)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            // The requirement filter keeps entries whose template belongs to the file's course and
            // variant. A null variant on either side is compared as -1, so two nulls match. The
            // requirement must also be meant for online registration, must have no route or the
            // student's route, and must not be marked not needed.
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // Uses the same open-file filter as CheckAkten but without the Bereich restriction.
            var af = (await a1VerwaltungContext.StudentAktens
                .Where(a => a.STUDID == studid && a.AkteIsChecked == false && (a.IsVertragRuecktritt ?? false) == false && (a.IsHidden ?? false) == false)
                .Select(x => new
                {
                    x.STUDGANGKEY,
                    Start = x.WunschStartDatum,
                    x.Variante.Beschreibung,
                    x.StudentAkteId,
                    x.STUD.ImmatrikulationAndereHS,
                    zulassungswegId = x.STUD.PIDNavigation.Zulassungsweg,
                    zulassungsweg = (x.STUD.PIDNavigation.Zulassungsweg.HasValue ?
                        x.STUD.PIDNavigation.ZulassungswegNavigation.Bezeichnung : ""),
                    Voraussetzungen = x.StudentVoraussetzungens.Where(s =>
                    s.TemplateStudiengangVoraussetzung.Voraussetzung.OnlineAnmeldung == true &&
                    (s.TemplateStudiengangVoraussetzung.STUDGANGKEY == s.StudentAkte.STUDGANGKEY &&
                    (s.TemplateStudiengangVoraussetzung.TemplateStudiengangVariante ?? -1) == (s.StudentAkte.VarianteId ?? -1)) &&
                    (
                        !s.TemplateStudiengangVoraussetzung.Voraussetzung.Zulassungsweg.HasValue ||
                        s.TemplateStudiengangVoraussetzung.Voraussetzung.Zulassungsweg == x.STUD.PIDNavigation.Zulassungsweg
                    ) &&
                    (s.NichtErforderlich ?? false) == false
                    ).Select(a => new
                    {
                        a.StudentVoraussetzungId,
                        a.IsCheck,
                        Ranking = a.TemplateStudiengangVoraussetzung.Ranking ?? 0,
                        Name = a.TemplateStudiengangVoraussetzung.Voraussetzung.NameExtern,
                        Beschreibung = a.TemplateStudiengangVoraussetzung.Voraussetzung.BeschreibungExtern,
                        a.Pflicht,
                        a.TemplateStudiengangVoraussetzung.Upload,
                        a.TemplateStudiengangVoraussetzung.Voraussetzung.UploadIntern,
                        DokumentVorhanden = a.StudentVoraussetzungenUploads.Any(),
                        eingereicht = a.StudentVoraussetzungenUploads.Any(b => b.StatusId != 3),
                        abgelehnt = a.StudentVoraussetzungenUploads.Any() && a.StudentVoraussetzungenUploads.All(b => b.StatusId == 3),
                        needBPUnterschrift = a.StudentVoraussetzungenUploads.Any(t => t.StudentVoraussetzungenUploadsUnterschriftens.Any(u => u.SignatureBox == "Betrieb_sign" && u.IsSignComplete == false)),
                        needTNUnterschrift = a.StudentVoraussetzungenUploads.Any(t => t.StudentVoraussetzungenUploadsUnterschriftens.Any(u => u.SignatureBox == "Azubi_sign" && u.IsSignComplete == false)),
                        StudentVoraussetzungenUploadId = (a.StudentVoraussetzungenUploads.Count(u => u.FileName.EndsWith(".svw")) == 1) ?
                            (int?)a.StudentVoraussetzungenUploads.Where(u => u.FileName.EndsWith(".svw")).FirstOrDefault().StudentVoraussetzungenUploadId :
                            (int?)null
                    }),
                }).ToListAsync()).Select(x =>
                {
                    // The upload flags come from the query. DokumentVorhanden means any upload
                    // exists. Eingereicht means some upload has a StatusId other than 3. Abgelehnt
                    // means at least one upload exists and all have StatusId 3. For example,
                    // statuses {3, 3} give Abgelehnt true and Eingereicht false, and {3, 1} give
                    // the reverse. The upload id is set only when exactly one file name ends with
                    // ".svw"; two such files give null.
                    var item = new AktenInfo();
                    item.StudentAkteId = x.StudentAkteId;
                    // Counts every listed requirement, including checked ones, after the filters
                    // above.
                    item.OffeneVoraussetzungen = x.Voraussetzungen.Count();
                    // This issues one extra query per file. Name stays null when no template has
                    // this course key.
                    item.Name = a1VerwaltungContext.TemplateStudiengangs.Where(s => s.STUDGANGKEY == x.STUDGANGKEY).Select(a => a.Studiengang).FirstOrDefault();
                    item.ZulassungswegId = x.zulassungswegId;
                    item.Zulassungsweg = x.zulassungsweg;
                    item.ImmatrikulationAndereHS = x.ImmatrikulationAndereHS;

                    // A null description becomes an empty string. A description is passed to
                    // CreateLink only if it contains a start marker, so CreateLink never receives
                    // null. UploadIntern null is reported as false.
                    item.Infos = x.Voraussetzungen.Select(a => new VoraussetzungInfo
                    {
                        StudentVoraussetzungId = a.StudentVoraussetzungId,
                        Info = a.Beschreibung != null ? a.Beschreibung.Contains(sPlaceholderStartLINK) ? CreateLink(a.Beschreibung) : a.Beschreibung : "",
                        Name = a.Name,
                        Checked = a.IsCheck,
                        Pflicht = a.Pflicht,

                        Abgelehnt = a.abgelehnt, 
                        Eingereicht = a.eingereicht,
                        DokumentVorhanden = a.DokumentVorhanden,

                        Upload = a.Upload,
                        UploadIntern = a.UploadIntern ?? false,
                        Ranking = a.Ranking,

                        NeedBildungspartnerUnterschrift = a.needBPUnterschrift,
                        NeedTeilnehmerUnterschrift = a.needTNUnterschrift,
                        StudentVoraussetzungenUploadId = a.StudentVoraussetzungenUploadId
                    }).ToList();

                    return item;
                }).ToList();

            return af;
        }

        /// <summary>
        /// Replaces each start/end marker pair whose content is "label,url" with an anchor that
        /// opens in a new window. Any exception returns the input untouched.
        /// </summary>
        private string CreateLink(string beschreibung)
        {
            try
            {
                // Replacements are collected first and applied after the loop. This keeps the
                // marker positions, which were found in the original text, valid while the loop
                // runs.
                var replacements = new List<(string Search, string Replace)>();
                // The n-th start marker is paired with the n-th end marker. More start markers
                // than end markers makes the index access throw, and the catch then returns the
                // text unchanged.
                var firstPlaceholders = AllIndexesOf(beschreibung, sPlaceholderStartLINK).ToArray();
                var secondPlaceholders = AllIndexesOf(beschreibung, sPlaceholderEndLINK).ToArray();

                for (int i = 0; i < firstPlaceholders.Length; i++)
                {
                    var first = firstPlaceholders[i];
                    var second = secondPlaceholders[i];

                    // The segment runs from the start marker up to, but not including, the end
                    // marker. For "A %%StartLINK%%Form,u%%EndLINK%% B" the segment is
                    // "%%StartLINK%%Form,u". Stripping the start marker and splitting on the comma
                    // gives ["Form", "u"]. If an end marker comes before its start marker, the
                    // length is negative and Substring throws, which leads to the catch.
                    var searchstring = beschreibung.Substring(first, second - first);

                    var imglink = searchstring.Replace(sPlaceholderStartLINK, string.Empty).Split(',');

                    // Only a label and URL separated by exactly one comma become a link. Any other
                    // segment keeps its start marker, while its end marker is still stripped.
                    if (imglink.Length == 2)
                    {
                        // The second part becomes href and the first becomes the link text. Both
                        // are inserted as they stand, without encoding.
                        replacements.Add((searchstring, $"<a target=\"_blank\" href=\"{imglink[1]}\">{imglink[0]}</a>"));
                    }
                }

                // String.Replace changes every occurrence. Two identical segments are therefore
                // both converted by the first entry, and the second entry then finds nothing to
                // replace.
                replacements.ForEach(x => beschreibung = beschreibung.Replace(x.Search, x.Replace));

                // All end markers are removed here, including those whose segment was not
                // converted.
                return beschreibung.Replace(sPlaceholderEndLINK, string.Empty);
            }
            catch
            {
                // An exception can only arise before the replacements are applied, so this returns
                // the original text with its markers.
                return beschreibung;
            }
        }

        /// <summary>
        /// Returns non-overlapping start positions in ascending order, because the search resumes
        /// after each match. For example, "aaaa" searched for "aa" gives 0 and 2, not 0, 1 and 2.
        /// An empty search value is rejected, since it would loop forever.
        /// </summary>
        public static List<int> AllIndexesOf(string str, string value)
        {
            if (String.IsNullOrEmpty(value))
                throw new ArgumentException("the string to find may not be empty", "value");

            List<int> indexes = new List<int>();
            // The loop has no exit condition of its own; it ends only when IndexOf returns -1.
            // Stepping by value.Length skips over the whole current match.
            for (int index = 0; ; index += value.Length)
            {
                // After a match at position p, p + value.Length is at most str.Length. IndexOf
                // therefore always gets a valid start index, and at str.Length it simply returns
                // -1. A null str throws here.
                index = str.IndexOf(value, index);
                if (index == -1)
                    return indexes;

                indexes.Add(index);
            }
        }

        /// <summary>
        /// Returns the detail view of one file: a heading and the uploadable requirements, each
        /// with its uploads. When the file does not exist or belongs to someone else, the result is
        /// an empty Akte.
        /// </summary>
        public async Task<Akte> GetStudentAkte(int aktenId, int studid)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // With lazy loading off, navigation properties are never fetched on access. All
            // related data must come through the projection below.
            a1VerwaltungContext.ChangeTracker.LazyLoadingEnabled = false;

            // This default instance is returned unchanged when no file matches.
            var akte = new Akte();

            // Read before the main query, so a student without a route yields null and only
            // requirements without a route are shown.
            var zulassungsweg = a1VerwaltungContext.Students.Where(s => s.STUDID == studid).Select(s => s.PIDNavigation.Zulassungsweg).FirstOrDefault();

            // Filtering on both file id and STUDID means another student's file yields null.
            // SingleOrDefaultAsync throws if more than one file matches.
            var f = (await a1VerwaltungContext.StudentAktens.Where(a => a.StudentAkteId == aktenId && a.STUDID == studid)
                    .Select(x => new
                    {
                        x.StudentAkteId,
                        Variante = x.Variante.Beschreibung,
                        Studiengang = a1VerwaltungContext.TemplateStudiengangs.Where(s => s.STUDGANGKEY == x.STUDGANGKEY).Select(a => a.Studiengang).FirstOrDefault(),
                        x.WunschStartDatum,
                        Voraussetzungen = x.StudentVoraussetzungens.Where(s =>
                            (s.NichtErforderlich ?? false) == false &&
                            (
                                //Alle Voraussetzungen, welche für Studiengang und Variante gelten
                                (s.TemplateStudiengangVoraussetzung.Voraussetzung.Upload == true) &&
                                (s.TemplateStudiengangVoraussetzung.Voraussetzung.UploadIntern == false || s.TemplateStudiengangVoraussetzung.Voraussetzung.UploadIntern == null) &&
                                (s.TemplateStudiengangVoraussetzung.Voraussetzung.OnlineAnmeldung == true) &&
                                (
                                    (s.TemplateStudiengangVoraussetzung.STUDGANGKEY == s.StudentAkte.STUDGANGKEY &&
                                     (s.TemplateStudiengangVoraussetzung.TemplateStudiengangVariante ?? -1) == (s.StudentAkte.VarianteId ?? -1)
                                    ) &&
                                    (
                                        //Voraussetzungen, welche Zulassungswege definiert haben, wenn diese mit dem Teilnehmerzulassungsweg übereinstimmen
                                        (!s.TemplateStudiengangVoraussetzung.Voraussetzung.Zulassungsweg.HasValue ||
                                         s.TemplateStudiengangVoraussetzung.Voraussetzung.Zulassungsweg.Value == zulassungsweg)
                                    )
                                )
                            )
                        )
                        .Select(a => new
                        {
                            a.StudentVoraussetzungId,
                            a.IsCheck,
                            a.TemplateStudiengangVoraussetzung.Ranking,
                            NameExtern = a.TemplateStudiengangVoraussetzung.Voraussetzung.NameExtern ?? a.TemplateStudiengangVoraussetzung.Voraussetzung.Name,
                            a.TemplateStudiengangVoraussetzung.Voraussetzung.BeschreibungExtern,
                            a.TemplateStudiengangVoraussetzung.Voraussetzung.AllowedExtensions,
                            a.TemplateStudiengangVoraussetzung.Voraussetzung.AllowedSize,
                            Uploads = a.StudentVoraussetzungenUploads.Select(z =>
                            new
                            {
                                z.StudentVoraussetzungenUploadId,
                                z.StatusId,
                                z.UploadDatum,
                                z.FileName
                            }),
                        })
                    }).SingleOrDefaultAsync());

            // This stays empty when no file is found.
            var studiengang = String.Empty;

            // When no file matches, an empty Akte with default values is returned instead of null.
            if (f != null)
            {
                // A course key without a matching template gives a null name, which becomes "".
                // The heading then starts directly with the variant or the date.
                studiengang = f.Studiengang ?? "";

                // The heading is built as course, optional "(variant)", and optional "| month
                // year". For example, "Kurs (Teilzeit) | März 2025" when the culture is German.
                if (!string.IsNullOrWhiteSpace(f.Variante))
                    studiengang += $" ({f.Variante})";

                // The month name follows the current thread culture.
                if (f.WunschStartDatum.HasValue)
                    studiengang += $" | {f.WunschStartDatum.Value.ToString($"MMMM yyyy")}";

                akte.AktenId = f.StudentAkteId;
                akte.Ueberschrift = studiengang;
                // Only the projected fields are copied. The name falls back from NameExtern to
                // Name inside the query. Ranking comes from the course template, not from the
                // requirement itself.
                akte.AktenVoraussetzungen = f.Voraussetzungen.Select(x => new AktenVoraussetzung
                {
                    AllowedExtensions = x.AllowedExtensions,
                    Beschreibung = x.BeschreibungExtern,
                    IsCheck = x.IsCheck,
                    Ranking = x.Ranking,
                    Name = x.NameExtern,
                    VoraussetzungId = x.StudentVoraussetzungId,
                    Uploads = x.Uploads.Select(y => new AktenVoraussetzungUpload
                    {
                        UploadDatum = y.UploadDatum,
                        FileName = y.FileName,
                        UploadId = y.StudentVoraussetzungenUploadId
                    }).ToList()

                }).ToList();
            }

            return akte;
        }

        /// <summary>
        /// Looks up one requirement with its uploads for an upload dialog. Unlike GetStudentAkte,
        /// this applies no filter on NichtErforderlich, upload permission or file state. Ranking
        /// here is read from the requirement itself, not the template.
        /// </summary>
        public async Task<AktenVoraussetzung> GetAktenUploadInfos(int studentVoraussetzungId, int studid)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            // The STUDID check through the file restricts results to the caller's own requirement.
            // The method returns null when nothing matches.
            var aktenVoraussetzung = await a1VerwaltungContext.StudentVoraussetzungens.Where(s => s.StudentAkte.STUDID == studid && s.StudentVoraussetzungId == studentVoraussetzungId)
                    .Select(x => new AktenVoraussetzung
                    {
                        AllowedExtensions = x.TemplateStudiengangVoraussetzung.Voraussetzung.AllowedExtensions,
                        Beschreibung = x.TemplateStudiengangVoraussetzung.Voraussetzung.BeschreibungExtern,
                        IsCheck = x.IsCheck,
                        Ranking = x.TemplateStudiengangVoraussetzung.Voraussetzung.Ranking,
                        Name = x.TemplateStudiengangVoraussetzung.Voraussetzung.NameExtern,
                        VoraussetzungId = x.StudentVoraussetzungId,
                        Uploads = x.StudentVoraussetzungenUploads.Select(y => new AktenVoraussetzungUpload
                        {
                            UploadDatum = y.UploadDatum,
                            FileName = y.FileName,
                            UploadId = y.StudentVoraussetzungenUploadId
                        }).ToList()

                    }).FirstOrDefaultAsync();

            return aktenVoraussetzung;
        }

        /// <summary>
        /// Returns every admission route without filtering. No ordering is applied, so the order is
        /// whatever the database returns.
        /// </summary>
        public async Task<List<ZulassungswegItem>> GetZulassungswegsAsync()
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            return await a1VerwaltungContext.Zulassungsweges.Select(z => new ZulassungswegItem
            {
                Id = z.Id,
                Bezeichnung = z.Bezeichnung,
                Beschreibung = z.Beschreibung
            }).ToListAsync();
        }

        /// <summary>
        /// Sets the student's admission route and the flag for enrolment at another institution.
        /// Before that, it recomputes NichtErforderlich on unchecked requirements of files that are
        /// not yet checked.
        /// </summary>
        public async Task SetZulassungsWeg(int zulassungswegId, bool immatrikulationOtherHS, int studid)
        {
            // Tracking stays on here, unlike in the read methods. The requirement edits and the
            // student update must all be detected by the single SaveChangesAsync at the end.
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            // Any exception while marking requirements is swallowed, so the route and enrolment
            // flag below are still stored. Requirement flags already changed in the tracked
            // entities are saved together with them.
            try
            {
                //Markiere ungenutzte StudentVoraussetzungen entsprechend des Zulassungsweges
                a1VerwaltungContext.StudentAktens.Include(a => a.StudentVoraussetzungens).ThenInclude(x => x.TemplateStudiengangVoraussetzung.Voraussetzung)
                    .Where(a => a.STUDID == studid && a.AkteIsChecked == false && a.IsVertragRuecktritt != true)
                    .ToList().ForEach(currentAkte =>
                    {
                        // The Include and ThenInclude load each requirement with its template and
                        // base requirement, so the navigation access below works on the loaded
                        // data. Files with a null IsVertragRuecktritt are included.
                        foreach (var studentvoraussetzung in currentAkte.StudentVoraussetzungens)
                        {
                            // Every change below also requires IsCheck == false, so checked
                            // requirements keep their NichtErforderlich value.
                            if (studentvoraussetzung.IsCheck == false)
                            {
                                // Requirements without a route keep their current flag here.
                                if (studentvoraussetzung.TemplateStudiengangVoraussetzung.Voraussetzung.Zulassungsweg.HasValue)
                                {
                                    // For example, with route 2 selected, a requirement bound to
                                    // route 2 becomes required (false), one bound to route 3
                                    // becomes not needed (true), and one with no route is left as
                                    // it was.
                                    studentvoraussetzung.NichtErforderlich = !(studentvoraussetzung.TemplateStudiengangVoraussetzung.Voraussetzung.Zulassungsweg.Value == zulassungswegId);
                                }
                            }

                            // When the participant is not enrolled at another institution,
                            // unchecked requirements with VoraussetzungId 5 or 8 are marked not
                            // needed. When immatrikulationOtherHS is true, the flag of these
                            // unchecked requirements follows the route only.
                            if (!immatrikulationOtherHS)
                            {
                                if (studentvoraussetzung.IsCheck == false && studentvoraussetzung.TemplateStudiengangVoraussetzung.VoraussetzungId == 5)
                                {
                                    studentvoraussetzung.NichtErforderlich = true;
                                }

                                if (studentvoraussetzung.IsCheck == false && studentvoraussetzung.TemplateStudiengangVoraussetzung.VoraussetzungId == 8)
                                {
                                    studentvoraussetzung.NichtErforderlich = true;
                                }
                            }
                            else if (studentvoraussetzung.IsCheck == false &&
                                (studentvoraussetzung.TemplateStudiengangVoraussetzung.VoraussetzungId == 5 || studentvoraussetzung.TemplateStudiengangVoraussetzung.VoraussetzungId == 8))
                            {
                                var weg = studentvoraussetzung.TemplateStudiengangVoraussetzung.Voraussetzung.Zulassungsweg;
                                // This overrides any value set by the route check above. With
                                // route 2 selected, a requirement bound to route 2 or to no route
                                // becomes required (false), and one bound to route 3 becomes not
                                // needed (true).
                                studentvoraussetzung.NichtErforderlich = weg.HasValue && weg.Value != zulassungswegId;
                            }
                        }
                    });
            }
            catch
            {
            }

            // Throws if no student with this STUDID exists, since the result is dereferenced
            // without a check.
            var student = await a1VerwaltungContext.Students.Include(p => p.PIDNavigation).SingleOrDefaultAsync(s => s.STUDID == studid);

            // Include loads the linked record, so the route is written to it and saved in the same
            // call.
            student.PIDNavigation.Zulassungsweg = zulassungswegId;

            student.ImmatrikulationAndereHS = immatrikulationOtherHS;

            // The route, the enrolment flag and every requirement flag changed above are written
            // together in one save.
            await a1VerwaltungContext.SaveChangesAsync();
        }
    }
}
