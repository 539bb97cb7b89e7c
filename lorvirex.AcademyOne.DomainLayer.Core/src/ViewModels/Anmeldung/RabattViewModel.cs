/*
 * Describes one discount for a course key: its identity, institute, code, type and value, the
 * window from GueltigVon to GueltigBis, and an optional notice text.
 */
using System;

using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;


using System.Text.Json.Serialization;



namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung



{
    public class RabattViewModel

    {

        public string STUDGANGKEY { get; set; }



        public int ID { get; set; }



        public DateTime Startdatum { get; set; }



        public int Institut { get; set; }



        /// <summary>
        /// StringLength limits Name to 80 and Beschreibung to 255 characters only when validation
        /// runs; the setter itself accepts longer text.
        /// </summary>
        [StringLength(80)]

        public string? Name { get; set; }



        [StringLength(255)]

        public string? Beschreibung { get; set; }



        public bool? Aktuell { get; set; }



        public bool? Kundenrabatt { get; set; }



        public string? Rabattcode { get; set; }



        public int? Rabatttyp { get; set; }



        /// <summary>
        /// Column maps Rabattwert to decimal(18, 2), which allows up to 18 digits, two of them
        /// after the point.
        /// </summary>
        [Column(TypeName = "decimal(18, 2)")]

        public decimal? Rabattwert { get; set; }



        public DateTime? GueltigVon { get; set; } = null;



        public DateTime? GueltigBis { get; set; } = null;



        public bool? ShowHinweis { get; set; }



        public string? HinweisText { get; set; } = null;

    }

}
