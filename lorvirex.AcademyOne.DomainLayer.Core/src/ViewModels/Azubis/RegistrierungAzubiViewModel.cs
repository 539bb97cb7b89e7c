/*
 * Gathers every registration step into one flat record for a trainee applicant. It carries no
 * validation attributes, so the Required and format rules of the step models apply only to those
 * models. Most strings and all lists start empty, so none of them is null unless a caller assigns
 * null.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis

{

    public class RegistrierungAzubiViewModel

    {

        public string Vorname { get; set; } = "";



        public string Name { get; set; } = "";



        public string PLZ { get; set; } = "";



        public string Ort { get; set; } = "";



        public string Strasse { get; set; } = "";



        public string Telefon { get; set; } = "";



        public string EMail { get; set; } = "";



        public string Schulabschluss { get; set; } = "";



        public DateTime? AbschlussAm { get; set; }



        public string? AbschlussOrt { get; set; }



        public string? AbschlussSonstiges { get; set; }



        public int? AbschlussId { get; set; }



        public DateTime? WunschStartDatum { get; set; }



        public DateTime? GeburtsDatum { get; set; }



        public int? StandortID { get; set; }



        public string? Mobilnummer { get; set; } = "";



        public string? Bewerbungstext { get; set; } = "";







        /// <summary>
        /// Deutschlandweit defaults to false and has no separate state for an unanswered choice.
        /// </summary>
        public bool Deutschlandweit { get; set; }



        public int? BetriebsartId { get; set; }



        public int? KontaktartId { get; set; }



        public int? LandId { get; set; }



        public string Motivation { get; set; } = "";



        public string Bemerkung { get; set; } = "";



        public int? WerbeartId { get; set; }



        public int? AnredeId { get; set; }

        public List<AzubiRegistrierungPLZGebietViewModel> PLZGebiete { get; set; } = new List<AzubiRegistrierungPLZGebietViewModel>();

        public List<AzubiRegistrierungUploadViewModel> Uploads { get; set; } = new List<AzubiRegistrierungUploadViewModel>();



        /// <summary>
        /// BetriebsartIds holds several nullable ids next to the single BetriebsartId; nothing here
        /// keeps the two consistent.
        /// </summary>
        public List<int?> BetriebsartIds { get; set; } = new List<int?>();



        public Guid guid { get; set; }



        public bool NewVersion { get; set; }



    }

}
