/*
 * Holds a date-only start and its id, with a text form.
 */
using System;


using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;






namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung

{
    public class TerminViewModel

    {

        public DateOnly Start { get; set; }



        public int TerminId { get; set; }



        /// <summary>
        /// Recomputed on each read in the current culture's short date format.
        /// </summary>
        public string TerminString => Start.ToString();

    }

}
