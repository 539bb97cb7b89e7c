/*
 * Describes an online tutorial series with a default lecturer, link, template, start time and a
 * set of dated sessions, and decides whether a row holds any data at all.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;

using System.Linq;





namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Automation

{
    public class OnlineTutorienTerminViewModel

    {

        public DateTime? Datum { get; set; }

        public string? Dozent { get; set; }

        public string? ValidateDozent { get; set; }



    }



    public class OnlineTutorienViewModel

    {

        public OnlineTutorienViewModel() {

            Termine = new HashSet<OnlineTutorienTerminViewModel>();

        }

        public int Id { get; set; }

        public string? Standarddozent { get; set; }



        public string? ValidateDozent { get; set; }

        public string? Seminartitel { get; set; }

        public string? ZoomLink { get; set; }



        public int? SeminarTemplateId { get; set; }



        public TimeSpan? Startzeit { get; set; }

        public HashSet<OnlineTutorienTerminViewModel> Termine { get; set; }

        /// <summary>
        /// True once SeminarTemplateId, a non-blank Standarddozent or ZoomLink, Startzeit, or a
        /// session with a Datum or non-blank Dozent is set. Seminartitel and ValidateDozent do not
        /// count, so a row with only a title gives false. Termine must not be null when this is
        /// read.
        /// </summary>
        public bool IsDatensatz { 

            get {

                return !(!SeminarTemplateId.HasValue && string.IsNullOrWhiteSpace(Standarddozent) && string.IsNullOrWhiteSpace(ZoomLink) && !Startzeit.HasValue && !Termine.Any(x=>x.Datum.HasValue || !string.IsNullOrWhiteSpace(x.Dozent)));

            }

        }

        public string? Error { get; set; }

        public int ErrorTyp { get; set; }

        public int? SeminarEinheitId { get; set; }

    }

}
