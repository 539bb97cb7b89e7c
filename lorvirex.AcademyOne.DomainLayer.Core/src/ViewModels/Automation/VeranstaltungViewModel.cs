/*
 * Describes an event with its type, start date, day count, default lecturer, rooms and a set of
 * timed sessions, and decides whether a row holds any data.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;

using System.Linq;





namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Automation

{
    public class VeranstaltungTerminViewModel

    {

        public DateTime? Start { get; set; }

        public DateTime? Ende { get; set; }

        public string? Titel { get; set; }

        public int Tag { get; set; }

        public int? OrtID { get; set; }

        public string? Dozent { get; set; }

        public string? ValidateDozent { get; set; }



    }



    public class VeranstaltungViewModel

    {

        public VeranstaltungViewModel() {

            Termine = new HashSet<VeranstaltungTerminViewModel>();

        }

        public int Id { get; set; }

        public string? Standarddozent { get; set; }



        public string? ValidateDozent { get; set; }

        public string? Seminartitel { get; set; }



        public int? SeminarTemplateId { get; set; }

        public string? Veranstaltungstyp { get; set; }



        public DateTime? Startdatum { get; set; }

        public int? Tage { get; set; }

        /// <summary>
        /// Termine is set in the constructor and compares sessions by reference, so two sessions
        /// with equal values are both kept.
        /// </summary>
        public HashSet<VeranstaltungTerminViewModel> Termine { get; set; }

        /// <summary>
        /// Only SeminarTemplateId, a non-blank Standarddozent, Startdatum, or a session with Start,
        /// Ende or a non-blank Dozent make this true. Seminartitel, Veranstaltungstyp, Tage and
        /// Seminarraeume are ignored, so a row with only Tage = 3 gives false.
        /// </summary>
        public bool IsDatensatz { 

            get {

                // As in the tutorial check, a row with every field empty and no dates at all
                // counts as no record.
                return !(!SeminarTemplateId.HasValue && string.IsNullOrWhiteSpace(Standarddozent) && !Startdatum.HasValue && !Termine.Any(x=>x.Start.HasValue || x.Ende.HasValue || !string.IsNullOrWhiteSpace(x.Dozent)));

            }

        }

        public string? Error { get; set; }

        public int ErrorTyp { get; set; }

        public int? SeminarEinheitId { get; set; }

        /// <summary>
        /// Seminarraeume is not initialised and stays null until assigned.
        /// </summary>
        public List<string> Seminarraeume {  get; set; }

    }

}
