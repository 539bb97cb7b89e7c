/*
 * Builds a participant's list of Leistungen for a course, records which of them have submitted
 * documents, manages uploaded files in per-module upload directories, counts module entries, and
 * reads the examination criteria for a Studiengang. Only the injected services are shared. Each
 * method creates and disposes its own database context, so no context outlives a call. In
 * GetTeilnehmerLeistungenAsync, the Leistungen are gathered from the module and StudiumLz sources
 * first. They then pass through CheckDocument and finally CalculateAbgabefristen, each of which
 * returns the list the next step works on. Uploads live in the documents database: a
 * ModulLzDokumente row points to an UploadDirectory, and the UploadDokFile rows hang off that
 * directory.
 */
using Ical.Net.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.Repositories;
using Microsoft.EntityFrameworkCore;
using Path = System.IO.Path;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using System.IO;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerLernziele
    {
        private readonly VerwaltungRepository verwaltungRepository;
        /// <summary>
        /// The contexts come from factories, and every method here opens its own with using var, so
        /// it is disposed when that method returns.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        private readonly IDbContextFactory<A1DokumenteContext> a1DokumenteContextFactory;
        private readonly VeranstaltungService veranstaltungService;
        private readonly Common.EncryptionService encryptionService;
        private readonly TeilnehmerZahlungsverlauf teilnehmerZahlungsverlauf;
        private readonly TeilnehmerProctorio teilnehmerProctorio;

        /// <summary>
        /// All collaborators are injected, and each is stored unchanged in the field of matching
        /// type.
        /// </summary>
        public TeilnehmerLernziele(VerwaltungRepository repository, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung, IDbContextFactory<A1DokumenteContext> dbContextFactory, EncryptionService encryptionService, TeilnehmerProctorio teilnehmerProctorio, TeilnehmerZahlungsverlauf zahlungsverlauf, VeranstaltungService veranstaltung)
        {
            this.a1DokumenteContextFactory = dbContextFactory;
            this.a1VerwaltungContextFactory = contextFactoryVerwaltung;
            this.verwaltungRepository = repository;
            this.veranstaltungService = veranstaltung;
            this.encryptionService = encryptionService;
            this.teilnehmerZahlungsverlauf = zahlungsverlauf;
            this.teilnehmerProctorio = teilnehmerProctorio;
        }

        /// <summary>
        /// Returns a List with the Leistungen of a Teilnehmer
        /// </summary>
        /// <param name="studid"></param>
        /// <param name="kursKey"></param>
        /// <returns></returns>
        public async Task<List<TeilnehmerLeistung>> GetTeilnehmerLeistungenAsync(int studid, string kursKey, bool checkDokument = true, bool calculateFristen = true, Guid? teilnehmerModulId = null)
        {
            List<TeilnehmerLeistung> teilnehmerLeistungen = new List<TeilnehmerLeistung>();
            
            // Without a module id, both sources are queried at the same time and the results are
            // combined, with module-based Leistungen first and StudiumLz ones after. With a module
            // id, only the module source is read, filtered by that id.
            if (teilnehmerModulId == null)
            {
                var fromModuleTask = GetTeilnehmerLeistungenFromStudiumLzModuleAsync(studid, kursKey, teilnehmerModulId);
                var fromStudiumLzTask = GetTeilnehmerLeistungenFromStudiumLzAsync(studid, kursKey);

                // Reading Result afterwards does not block, since WhenAll has already completed
                // both tasks. If either task fails, the await rethrows its exception and nothing
                // is returned.
                await Task.WhenAll(fromModuleTask, fromStudiumLzTask);

                var lzModuleTeilnehmerLeistungen = fromModuleTask.Result;
                var teilnehmerStudiumLzLeistungen = fromStudiumLzTask.Result;

                teilnehmerLeistungen.AddRange(lzModuleTeilnehmerLeistungen);
                teilnehmerLeistungen.AddRange(teilnehmerStudiumLzLeistungen);
            }
            else
            {
                var lzModuleTeilnehmerLeistungen = await GetTeilnehmerLeistungenFromStudiumLzModuleAsync(studid, kursKey, teilnehmerModulId);
                teilnehmerLeistungen.AddRange(lzModuleTeilnehmerLeistungen);

            }

            // Both post-processing steps are optional, and each replaces the list with the one it
            // returns. The document flags are set before the deadlines are calculated.
            if (checkDokument)
            {
                teilnehmerLeistungen = await CheckDocument(teilnehmerLeistungen, studid, kursKey);
            }
            if (calculateFristen)
            {
                teilnehmerLeistungen = await CalculateAbgabefristen(teilnehmerLeistungen, studid, kursKey);
            }
           
            return teilnehmerLeistungen;

        }

        /// <summary>
        /// Counts StudiumLZModules rows for the student and course whose TeilnehmerModul has a
        /// start date and is not marked as recognized. A null Anerkannt counts as not recognized,
        /// because only true is excluded. Passing null for either optional id drops that filter.
        /// </summary>
        public async Task<int> CountTeilnehmerLeistungenFromStudiumLzModuleAsync(int studid, string kursKey, Guid? teilnehmerModulId = null, int? modulLzDetailId = null)
        {
                using var _verwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
                // The query only reads data, so change tracking is switched off.
                _verwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;


                var _query = _verwaltungContext.StudiumLZModules
                    .Where(se => se.TeilnehmerModul.StartDatum.HasValue && se.STUDID == studid && se.KURSKEY == kursKey)
                    .Where(se => se.TeilnehmerModul.Anerkannt != true)
                    .Where(lz => teilnehmerModulId == null || lz.TeilnehmerModulId == teilnehmerModulId)
                    .Where(lz => modulLzDetailId == null || lz.ModulLZDetailID == modulLzDetailId);
                


                var result = await _query.CountAsync();
               
                return result;
        }

        /// <summary>
        ///  Returns a List with all Teilnehmer uploaded documents
        /// </summary>
        /// <param name="studid"></param>
        /// <param name="kurskey"></param>
        /// <param name="modulLzDetailId"></param>
        /// <returns>ICollection: TeilnehmerUploadViewModels</returns>
        public async Task<List<TeilnehmerUploadViewModel>> GetTeilnehmerStudiumLzModulUploads(int studid, string kurskey, int modulLzDetailId)
        {
            using var _dokumenteContext = a1DokumenteContextFactory.CreateDbContext();

            // SelectMany flattens the files of every matching row's directory into one list. No
            // matching row, or a row without files, gives an empty list. File contents are loaded
            // in full with each entry, and a missing file type defaults to 1.
            var _uploads = _dokumenteContext.ModulLzDokumente
                .Where(s => s.Studid == studid && s.Kurskey == kurskey && s.ModulLzDetailId == modulLzDetailId)
                .SelectMany(s => s.IddirectoryNavigation.UploadDokFiles)
                .Select(s => new TeilnehmerUploadViewModel
                {
                    UploadId = s.Idfile,
                    Studid = studid,
                    KursKey = kurskey,
                    FileName = s.FileName,
                    FileData = s.Data,
                    FileSize = s.FileSize,
                    ModulLzDetailId = modulLzDetailId,
                    UploadDate = s.UploadDate,
                    UploadTyp = s.Idtype ?? 1
                }).ToList();

            return _uploads;
        }


        /// <summary>
        ///  Returns a List with all Teilnehmer uploaded documents
        /// </summary>
        /// <param name="studid"></param>
        /// <param name="kurskey"></param>
        /// <param name="versuchId"></param>
        /// <returns>ICollection: TeilnehmerUploadViewModels</returns>
        public async Task<List<TeilnehmerUploadViewModel>> GetTeilnehmerStudiumLzModulVersuchUploads(int studid, string kurskey, int versuchId)
        {
            using var _dokumenteContext = a1DokumenteContextFactory.CreateDbContext();

            // Works like the module upload lookup, but it is keyed by the attempt id, and
            // ModulLzDetailId is left unset in the results.
            var _uploads = _dokumenteContext.ModulLzDokumenteVersuche
                .Where(s => s.Studid == studid && s.Kurskey == kurskey && s.StudiumLzmoduleVersucheId == versuchId)
                .SelectMany(s => s.IddirectoryNavigation.UploadDokFiles)
                .Select(s => new TeilnehmerUploadViewModel
                {
                    UploadId = s.Idfile,
                    Studid = studid,
                    KursKey = kurskey,
                    FileName = s.FileName,
                    FileData = s.Data,
                    FileSize = s.FileSize,
                    UploadDate = s.UploadDate,
                    UploadTyp = s.Idtype ?? 1
                }).ToList();

            return _uploads;
        }

        /// <summary>
        /// Add an TeilnehmerStudiumLzModul Upload document
        /// </summary>
        /// <param name="upload"></param>
        /// <returns></returns>
        public async Task<TeilnehmerUploadViewModel> AddTeilnehmerStudiumLzModulUpload(TeilnehmerUploadViewModel upload)
        {
            using var _dokumenteContext = a1DokumenteContextFactory.CreateDbContext();

            // The projection yields null in two cases: when there is no ModulLzDokumente row at
            // all, and when a row exists but has no directory yet. The block below handles both.
            var _uploadDirectoryId = await _dokumenteContext.ModulLzDokumente
                            .Where(s => s.Studid == upload.Studid && s.Kurskey == upload.KursKey && s.ModulLzDetailId == upload.ModulLzDetailId)
                            .Select(s => s.Iddirectory)
                            .FirstOrDefaultAsync();

            if (_uploadDirectoryId == null)
            {
                var _studLZModul = await _dokumenteContext.ModulLzDokumente
                    .Where(s => s.Studid == upload.Studid && s.Kurskey == upload.KursKey && s.ModulLzDetailId == upload.ModulLzDetailId)
                    .FirstOrDefaultAsync();

                // A new row needs upload.ModulLzDetailId. If it is null, .Value throws
                // InvalidOperationException before anything is saved.
                if (_studLZModul == null)
                {
                    _studLZModul = new ModulLzDokumente
                    {
                        Studid = upload.Studid,
                        Kurskey = upload.KursKey,
                        ModulLzDetailId = upload.ModulLzDetailId.Value
                    };

                    _dokumenteContext.ModulLzDokumente.Add(_studLZModul);
                }

                // Any existing directory link on the row is not checked here; the row simply
                // receives a new UploadDirectory.
                _studLZModul.IddirectoryNavigation = new UploadDirectory
                {
                    Title = "Meine Upload-Dokumente"
                };

                // Saving inserts the directory, and the row if it is new, in one call. This lets
                // the database assign the key that is read back into Iddirectory on the next line.
                await _dokumenteContext.SaveChangesAsync();

                _uploadDirectoryId = _studLZModul.Iddirectory;
            }


            // upload.FilePath must name a readable file on the server. FileInfo.Length throws
            // FileNotFoundException if it is missing, and the whole file is read into memory to be
            // stored as Data.
            var _fileInfo = new FileInfo(upload.FilePath);

            var _uploadDok = new UploadDokFile
            {
                FileName = upload.FileName,
                FileSize = (int)_fileInfo.Length,
                Iddirectory = _uploadDirectoryId.Value,
                Idtype = upload.UploadTyp,
                UploadDate = DateTime.Now,
                Data = System.IO.File.ReadAllBytes(upload.FilePath),
                MimeType = "Mime"
            };

            _dokumenteContext.UploadDokFile.Add(_uploadDok);

            // This second save inserts the file row and fills in its generated Idfile.
            await _dokumenteContext.SaveChangesAsync();

            // The database-assigned id, size and date are written back into the same object that
            // was passed in, and that object is returned.
            upload.UploadId = _uploadDok.Idfile;
            upload.FileSize = _uploadDok.FileSize;
            upload.UploadDate = _uploadDok.UploadDate;

            return upload;

        }

        public async Task<bool> DeleteMultiUploadFile(int studid, string kursKey, int uploadId)
        {
            using var _dokumenteContext = a1DokumenteContextFactory.CreateDbContext();

            // A file matches only if its directory belongs to a ModulLzDokumente row whose first
            // entry has this student and course. As a result, an uploadId from another student's
            // directory is not found.
            var _uploadDokFile = await _dokumenteContext.UploadDokFile
                .Where(a => a.Idfile == uploadId && a.IddirectoryNavigation.ModulLzDokumentes.Any() &&
                                    a.IddirectoryNavigation.ModulLzDokumentes.FirstOrDefault().Studid == studid &&
                                    a.IddirectoryNavigation.ModulLzDokumentes.FirstOrDefault().Kurskey == kursKey)
                .FirstOrDefaultAsync();

            // Returns false instead of throwing when no file matches.
            if (_uploadDokFile == null)
                return false;


            // Only the file row is removed; its directory and the ModulLzDokumente row remain.
            _dokumenteContext.Remove(_uploadDokFile);

            await _dokumenteContext.SaveChangesAsync();

            return true;
        }

        /// <summary>
        /// Überprüft die vorhandenen Abgabedokumente der jeweiligen Leistungen je Teilnehmer
        /// </summary>
        /// <param name="teilnehmerLeistungen"></param>
        /// <param name="studid"></param>
        /// <param name="kursKey"></param>
        /// <returns></returns>
        public async Task<List<TeilnehmerLeistung>> CheckDocument(List<TeilnehmerLeistung> teilnehmerLeistungen, int studid, string kursKey)
        {
            using var documentsContext = a1DokumenteContextFactory.CreateDbContext();
            documentsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            try
            {
                // Only Leistungen whose form expects a document are checked, and each one runs its
                // own synchronous Any query. ToList is needed because ForEach is a List method.
                // Leistungen outside the filter keep their existing flags.
                teilnehmerLeistungen
                .Where(l => l.IsLernzielformWithDokument)
                .Where(l => l.StudiumLzDatumId != null)
                .ToList()
                .ForEach(leistung =>
                {
                    leistung.HasDocument = documentsContext.Lzdokumente
                                .Any(d => d.Studid == studid && d.Kurskey == kursKey && d.StudiumLzdatumId == leistung.StudiumLzDatumId && d.Dokument != null);
                });


                // For module Leistungen, HasDocument is true if there is a single stored document
                // or an upload directory. HasMultiUploadDocument is true only for a directory. For
                // example, a row with Iddirectory set and Dokument null sets both flags, even if
                // the directory holds no files.
                teilnehmerLeistungen
                .Where(l => l.IsLernzielformWithDokument)
                .Where(l => l.ModulLzDetailId != null)
                .ToList()
                .ForEach(leistung =>
                {
                    // If a Leistung has both a StudiumLzDatumId and a ModulLzDetailId, this
                    // assignment replaces the value from the first pass.
                    leistung.HasDocument = documentsContext.ModulLzDokumente
                                .Any(d => d.Studid == studid && d.Kurskey == kursKey && d.ModulLzDetailId == leistung.ModulLzDetailId &&
                                        (d.Dokument != null || d.Iddirectory != null));

                    leistung.HasMultiUploadDocument = documentsContext.ModulLzDokumente
                                .Any(d => d.Studid == studid && d.Kurskey == kursKey &&
                                        d.ModulLzDetailId == leistung.ModulLzDetailId && d.Iddirectory != null);
                });

            }
            catch (Exception)
            {

                throw;
            }
            // The flags are set on the existing objects, and the same list is returned.
            return teilnehmerLeistungen;
        }

        #region A1M-2052

        /// <summary>
        /// Loads every template criterion for the Studiengang and copies each value into the
        /// matching property of one view model. Rows with a null Kriterium or a blank value are
        /// skipped, and unknown criterion ids are ignored. When two rows share an id, the later row
        /// wins, and properties without a row keep the view model's defaults.
        /// </summary>
        public async Task<PruefungskriterienViewModel> GetPruefungsKriterien(string studgangKey)
        {

            using var _verwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            _verwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            var _filter = await _verwaltungContext.TemplatePruefungskriteria
                .Where(t => t.STUDGANGKEY == studgangKey).ToListAsync();

            PruefungskriterienViewModel _kriterium = new PruefungskriterienViewModel();

            foreach (TemplatePruefungskriterium _item in _filter)
            {
                if (_item.Kriterium != null && !string.IsNullOrWhiteSpace(_item.KriteriumWert))
                {
                    switch ((PruefungsKriteriumID)_item.Kriterium)
                    {
                        case PruefungsKriteriumID.Mindestnote:

                            //bis auf weiteres wird _item.KriteriumWert = string.Empty nicht verwendet
                            if (_item.KriteriumWert == string.Empty)
                            {
                                _kriterium.MindestNote = -1;
                            }
                            else
                            {
                                // float.Parse uses the current culture, so whether "4,0" or "4.0"
                                // parses depends on it. An unparsable value throws FormatException
                                // and aborts the whole call.
                                _kriterium.MindestNote = (float.Parse(_item.KriteriumWert));
                            }
                            break;
                        case PruefungsKriteriumID.ZahlungKomplett:
                            // The value must be an integer string: "0" gives false, and any other
                            // integer such as "1" gives true. A value like "true" throws
                            // FormatException.
                            _kriterium.ZahlungKomplett = Convert.ToBoolean(int.Parse(_item.KriteriumWert));
                            break;
                        case PruefungsKriteriumID.LeistungBestanden:
                            _kriterium.AlleLeistungenBestanden = Convert.ToBoolean(int.Parse(_item.KriteriumWert));
                            break;
                        case PruefungsKriteriumID.MindestNoteLeistung:
                            //bis auf weiteres wird _item.KriteriumWert = string.Empty nicht verwendet
                            if (_item.KriteriumWert.Length == 0)
                            {
                                _kriterium.MindestNotenLeistung = -1;
                            }
                            else
                            {
                                _kriterium.MindestNotenLeistung = (float.Parse(_item.KriteriumWert));
                            }
                            break;
                        case PruefungsKriteriumID.SeminarTeilnahme:
                            // Percentages are stored as plain numbers, for example "75" becomes
                            // 75.
                            _kriterium.MindestSeminarTeilnahmeProzent = float.Parse(_item.KriteriumWert);
                            break;
                        case PruefungsKriteriumID.WebinarTeilnahme:
                            _kriterium.MindestWebinarTeilnahmeProzent = float.Parse(_item.KriteriumWert);
                            break;
                        case PruefungsKriteriumID.ModulMindestNote:

                            if (_item.KriteriumWert.Length == 0)
                            {
                                _kriterium.ModulMindestNote = -1;
                            }
                            else
                            {
                                _kriterium.ModulMindestNote = (float.Parse(_item.KriteriumWert));
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // Returns a new view model on every call, even when no template rows exist for the
            // key.
            return _kriterium;
        }




        #endregion
    }
}
