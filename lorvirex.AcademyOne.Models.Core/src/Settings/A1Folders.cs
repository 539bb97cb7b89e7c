/*
 * Resolves the folders of a document store under the institute root folder and copies, finds,
 * opens or reads files in them. Each path property reads Institut.SVRootFolder from the repository
 * on every access and combines it with fixed sub-folder names, so a changed root shows up at once.
 * CopyFile maps a DokumentPoolTypen value to one of these folders, creates that folder if needed
 * and copies the file into it under its own file name. OpenFile and GetFile both go through
 * TryGetFilePath, which maps the type to a folder without creating anything and reports whether
 * the file is there.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using System;
using System.Diagnostics;
using System.IO;

namespace lorvirex.AcademyOne.Models.Core.Settings
{
    [Serializable]
    public class A1Folders
    {
        /// <summary>
        /// These constants are the folder names on disk. Changing a value moves where new files go
        /// and leaves files already stored under the old name unreachable through the properties
        /// below.
        /// </summary>
        public const string GrafikFolder = "Grafik";
        public const string SeminarFolder = "Seminar";
        public const string Leitfadenfolder= "Leitfaden";
        public const string Anmeldungfolder = "Anmeldung";
        public const string Pruefungsordnungfolder = "Pruefungsordnung";
        public const string Pruefungsvorbereitungfolder = "Pruefungsvorbereitungsfolder";
        public const string SonstigeDokumenteFolder = "Sonstige Dokumente";
        public const string A1VerwaltungDokumenteVorlagenFolder = "Vorlagen";
        public const string OrteFolder = "Orte";
        public const string DozentenFolder = "Dozenten";
        public const string LZDokumenteFolder = "LZDokumente";       
        /// <summary>
        /// The literal holds a backslash, so it names two levels, Seminar and then Skripte, below
        /// the root; Path.Combine keeps it as one segment.
        /// </summary>
        public const string SeminarSkripteFolder = @"Seminar\Skripte";
        public const string OnlinevorlesungenFolder = "Online-Vorlesungen";
        

        /// <summary>
        /// Every path property dereferences Institut on this repository, so Institut and its
        /// SVRootFolder must be set before any property or method is used.
        /// </summary>
        private readonly VerwaltungRepository a1VerwaltungRepository;

        public A1Folders( VerwaltungRepository verwaltungRepository)
        {
            a1VerwaltungRepository = verwaltungRepository;

        }
        /// <summary>
        /// With a root of D:\SV this yields D:\SV\Seminar\Skripte, a sub-folder of the Seminar
        /// property's folder.
        /// </summary>
        public string SeminarSkripte
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, SeminarSkripteFolder);
            }
        }
        public string Seminar
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, SeminarFolder);
            }
        }

        /// <summary>
        /// Built on Seminar rather than on the root, so with root D:\SV this is D:\SV\Seminar\Orte.
        /// </summary>
        public string Ort
        {
            get
            {
                return Path.Combine(Seminar, OrteFolder);
            }
        }
        public string Dozent
        {
            get
            {
                return Path.Combine(Seminar, DozentenFolder);
            }
        }
        /// <summary>
        /// Nests three levels deep: with root D:\SV this gives D:\SV\Seminar\Dozenten\Grafik.
        /// </summary>
        public string DozentBilder   
        {
            get
            {
                return Path.Combine(Dozent, GrafikFolder);
            }
        }

        public string Leitfaden
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, Leitfadenfolder);
            }
        }

        public string Anmeldung
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, Anmeldungfolder);
            }
        }

       

        public string Pruefungsordnung
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, Pruefungsordnungfolder);
            }
        }

        public string Pruefungsvorbereitung
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, Pruefungsvorbereitungfolder);
            }
        }

        public string SonstigeDokumente
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder , SonstigeDokumenteFolder);
            }
        }


        /// <summary>
        /// The sub-folder name comes from Institut.ProtokollFolder instead of a constant. If that
        /// value is a rooted path, Path.Combine drops SVRootFolder and returns it unchanged.
        /// </summary>
        public string ProtokollFolder
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, a1VerwaltungRepository.Institut.ProtokollFolder);
            }
        }

        public string MaterialFolder
        {
            get
            {                
                // Uses an inline folder name instead of one of the constants above.
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, "Material");
            }
        }


        public string LZDokumenteTemplatesFolder
        {
            get
            {
                // Templates, Teilnehmer and OnlineEditor all sit side by side under
                // Root\LZDokumente.
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, LZDokumenteFolder, "Templates");
            }
        }

        public string LZDokumenteTeilnehmer
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, LZDokumenteFolder, "Teilnehmer");
            }
        }
        public string LZDokumenteOnlineEditor
        {
            get
            {
                return Path.Combine(a1VerwaltungRepository.Institut.SVRootFolder, LZDokumenteFolder, "OnlineEditor");
            }
        }

        /// <summary>
        /// Copies source into the folder for destination, keeping its file name. Throws
        /// ArgumentException when source and target are the same file, and IOException when the
        /// target exists and overwriteIfExist is false.
        /// </summary>
        public void CopyFile(string source, DokumentPoolTypen destination, bool overwriteIfExist)
        {

            var destinationFolder = string.Empty;
            var fileName = Path.GetFileName(source);
            // Seminar is created whatever the destination type, even when the chosen folder lies
            // outside it.
            if (!Directory.Exists(Seminar))
            {
                Directory.CreateDirectory(Seminar);
            }
            switch (destination)
            {                
                case DokumentPoolTypen.Leitfaden:
                    {
                        destinationFolder = Leitfaden;
                        if (!Directory.Exists(Leitfaden))
                        {
                            Directory.CreateDirectory(Leitfaden);
                        }
                        break;
                    }
                
                case DokumentPoolTypen.Prüfungsordnung:
                    {
                        destinationFolder = Pruefungsordnung;
                        if (!Directory.Exists(Pruefungsordnung))
                        {
                            Directory.CreateDirectory(Pruefungsordnung);
                        }
                        break;
                    }
                case DokumentPoolTypen.Prüfungsvorbereitung:
                    {
                        destinationFolder = Pruefungsvorbereitung;
                        if (!Directory.Exists(Pruefungsvorbereitung))
                        {
                            Directory.CreateDirectory(Pruefungsvorbereitung);
                        }
                        break;
                    }
                
                // CreateDirectory also creates missing parent folders, so this makes both Seminar
                // and Skripte when needed.
                case DokumentPoolTypen.SeminarSkript:
                    {
                        destinationFolder = SeminarSkripte;
                        if (!Directory.Exists(destinationFolder))
                        {
                            Directory.CreateDirectory(SeminarSkripte);
                        }
                        break;
                    }
                // Unlike the other cases, no folder is created here. ProtokollFolder must already
                // exist, or File.Copy throws DirectoryNotFoundException.
                case DokumentPoolTypen.A1Verwaltung_Anschreiben:
                    {
                        destinationFolder = ProtokollFolder;
                        break;
                    }
                    case DokumentPoolTypen.Orte :
                    {
                        destinationFolder = Ort;
                        if (!Directory.Exists(destinationFolder))
                        {
                            Directory.CreateDirectory(Ort);
                        }
                        break;
                    }
                    case DokumentPoolTypen.Dozenten:
                    {
                        destinationFolder = Dozent;
                        if (!Directory.Exists(destinationFolder))
                        {
                            Directory.CreateDirectory(Dozent);
                        }
                        break;
                    }
                    case DokumentPoolTypen.Dozentenbilder:
                    {
                        destinationFolder = DozentBilder;
                        if (!Directory.Exists(destinationFolder))
                        {
                            Directory.CreateDirectory(DozentBilder);
                        }
                        break;
                    }
                    case DokumentPoolTypen.Anmeldung:
                    {
                        destinationFolder = Anmeldung;
                        if (!Directory.Exists(destinationFolder))
                        {
                            Directory.CreateDirectory(Anmeldung);
                        }
                        break;
                    }
                // Every other type lands in SonstigeDokumente.
                default:
                    {
                        destinationFolder = SonstigeDokumente;
                        if (!Directory.Exists(SonstigeDokumente))
                        {
                            Directory.CreateDirectory(SonstigeDokumente);
                        }
                        break;
                    }
            }



            // Every branch assigns a folder, so this only skips the copy, without any error, when
            // the resolved path is blank.
            if (!string.IsNullOrWhiteSpace(destinationFolder))
            {
                string destFile = Path.Combine(destinationFolder, fileName);

                // Guards against copying a file onto itself. Without it, the delete below would
                // remove the source before the copy. The comparison ignores case and compares the
                // full paths, so a relative or otherwise differently spelled path to the same file
                // is caught as well.
                if (Path.GetFullPath(source).ToLower() == Path.GetFullPath(destFile).ToLower())
                {
                    throw new ArgumentException("Der Ursprung und das Ziel der Datei haben den gleichen Wert");
                }
                // Throws before anything at the target is touched, so an existing file is kept
                // unless overwriting was requested.
                if (!overwriteIfExist && File.Exists(destFile))
                {
                    throw new IOException("Eine Datei mit demselben Namen existiert bereits im Zielverzeichnis. Wenn die Datei überschrieben werden soll, rufen Sie diese Methode mit 'Overwrite = true' auf");
                }
                // Reached with an existing target only when overwriteIfExist is true. The old file
                // is deleted first so the copy writes to a free name.
                if(File.Exists(destFile))
                {
                    // File.Delete fails on a read-only file, so the flag is cleared first. Setting
                    // Normal also clears any other attributes the old file had.
                    if ((File.GetAttributes(destFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(destFile, FileAttributes.Normal);
                    }
                    File.Delete(destFile);

                }

                // If source does not exist, this throws FileNotFoundException after the target
                // folders have already been created.
                File.Copy(source, destFile, overwriteIfExist);


            }
        }

        /// <summary>
        /// Returns false and starts nothing when the file is missing. UseShellExecute = true has
        /// the operating system open the file with the program registered for its type, because a
        /// document path is not an executable.
        /// </summary>
        public bool OpenFile(string dateiname, DokumentPoolTypen dokumentTyp)
        {            
            var exists = TryGetFilePath(dateiname, dokumentTyp, out var filePath);
            if (exists)
            {
                Process.Start(new ProcessStartInfo(filePath) { UseShellExecute= true });                
            }


            return exists;          


        }
        /// <summary>
        /// On success file holds the whole file content read into memory; on false it stays null.
        /// </summary>
        public bool GetFile(string dateiname, DokumentPoolTypen dokumentTyp, out byte[] file)
        {
            file = null;
            var exists = TryGetFilePath(dateiname, dokumentTyp, out var filePath);
            if (exists)
            {
                file = File.ReadAllBytes(filePath);

            }


            return exists;
        }

        /// <summary>
        /// Builds the full path for dateiname in the folder for dokumentTyp and returns whether a
        /// file exists there. It creates no folders, so a missing folder simply gives false.
        /// fullPath is set in both cases.
        /// </summary>
        private bool TryGetFilePath(string dateiname, DokumentPoolTypen dokumentTyp, out string fullPath)
        {
            var suchOrdner = string.Empty;

            // Lookup searches each type in the same folder that CopyFile puts it in.
            switch (dokumentTyp)
            {
                case DokumentPoolTypen.Leitfaden:
                    {
                        suchOrdner = Leitfaden;
                        break;
                    }

                case DokumentPoolTypen.Prüfungsordnung:
                    {
                        suchOrdner = Pruefungsordnung;
                        break;
                    }
                case DokumentPoolTypen.Prüfungsvorbereitung:
                    {
                        suchOrdner = Pruefungsvorbereitung;
                        break;
                    }

                case DokumentPoolTypen.Anmeldung:
                    {
                        suchOrdner = Anmeldung;

                        break;
                    }

                case DokumentPoolTypen.SeminarSkript:
                    {
                        suchOrdner = SeminarSkripte;
                        break;
                    }
                case DokumentPoolTypen.Orte:
                    {
                        suchOrdner = Ort;
                        break;
                    }
                case DokumentPoolTypen.Dozenten:
                    {
                        suchOrdner = Dozent;
                        break;
                    }
                case DokumentPoolTypen.Dozentenbilder:
                    {
                        suchOrdner = DozentBilder;
                        break;
                    }

                // These named types have no folder of their own and share SonstigeDokumente with
                // the default case.
                case DokumentPoolTypen.Sonstige:
                case DokumentPoolTypen.Handout:
                case DokumentPoolTypen.Arbeitsunterlagen:
                case DokumentPoolTypen.Organisationsunterlagen:
                default:
                    {
                        suchOrdner = SonstigeDokumente;
                        break;
                    }
            }
            // A rooted dateiname makes Path.Combine ignore suchOrdner, so such a name is checked
            // at its own location.
            fullPath = Path.Combine(suchOrdner, dateiname);
            return File.Exists(fullPath);
        }
    }
}
