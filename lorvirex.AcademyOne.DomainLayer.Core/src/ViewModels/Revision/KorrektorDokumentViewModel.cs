/*
 * Describes one submission a Korrektor has to grade: the author, the revision period, the task
 * texts, the attempt number and the editor link. Three read-only properties derive the author
 * label and two status flags from the stored fields on every read.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision
{
    public class KorrektorDokumentViewModel
    {
        public int RevisionId { get; set; }

        public int Studid { get; set; }

        public string Kurskey { get; set; }

        public string Vorname { get; set; }

        public string Nachname { get; set; }

        public string Autor
        {
            get
            {
                // For Studid 42 and Kurskey "K1" this gives "Nachname, Vorname [42-K1]". A null
                // part turns into empty text.
                return $"{Nachname}, {Vorname} [{Studid}-{Kurskey}]";
            }
        }

        public int? DirectoryId { get; set; }

        public int? DocumentId { get; set; }
        public int? ModulLzDetailId { get; set; }
        public Guid? TeilnehmerModulId { get; set; }

        public DateTime RevisionStart { get; set; }

        public DateTime? RevisionFinish { get; set; }

        public DateTime RevisionDeadline { get; set; }

        public DateTime? EingangsDatum { get; set; }

        /// <summary>
        /// Compares against local midnight today, so a deadline carrying a time later today counts
        /// as expired only from tomorrow on.
        /// </summary>
        public bool FristAbgelaufen => RevisionDeadline < DateTime.Today;

        public string? Endnote { get; set; }

        public string? Lernzielform { get; set; }
        public int LernzielformId { get; set; }

        public string? Titel { get; set; }

        public string? Thema { get; set; }

        public string? Aufgabenstellung { get; set; }

        public bool Endnotenrelevanz { get; set; }

        public int Versuch { get; set; }

        public int? VoterId { get; set; }

        public string? EditorUrl { get; set; }

        public int? TypID { get; set; }

        /// <summary>
        /// Becomes true as soon as any RevisionFinish value is set.
        /// </summary>
        public bool IsRevisionFinished => RevisionFinish.HasValue;

        /// <summary>
        /// Defaults to 1 when no value is assigned.
        /// </summary>
        public int Notenschluessel { get; set; } = 1;
    }

}
