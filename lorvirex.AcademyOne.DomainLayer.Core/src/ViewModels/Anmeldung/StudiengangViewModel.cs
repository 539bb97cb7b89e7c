/*
 * Describes a course offering with its fee, payment options, start dates and location, and builds
 * a display name from them. KursStartTerminViewModel holds one start date with an optional id and
 * text.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;






namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung

{
    public class StudiengangViewModel

    {

        public string STUDGANGKEY { get; set; }



        public string Anzeigename

        {

            get

            {

                // The checks run in order, so the first match wins. Both parts null gives only
                // Studiengang. With no Standort the result is "Studiengang - Lehrgangsform". When
                // both parts are "Webinar", the location is dropped. Any other case gives
                // "Studiengang (Standort) - Lehrgangsform", where a null part concatenates as
                // empty: Studiengang "A" with Standort "B" and no Lehrgangsform yields "A (B) - ".
                if (Lehrgangsform == null && Standort == null) return Studiengang;

                if (Standort == null && Lehrgangsform != null) return Studiengang + " - " + Lehrgangsform;

                if (Lehrgangsform == "Webinar" && Standort == "Webinar") return Studiengang + " - " + Lehrgangsform;



                return Studiengang + " (" + Standort + ") - " + Lehrgangsform;

            }

        }

        public string Studiengang { get; set; }



        public string Abschluss { get; set; }



        public string Lehrgangsform { get; set; }



        public float Kursgebuehr { get; set; }



        public bool Paypal { get; set; }



        public bool Ueberweisung { get; set; }



        public bool Lastschrift { get; set; }



        public List<DateTime> Starttermine { get; set; } = new List<DateTime>();



        public string Beginn { get; set; }



        public string Standort { get; set; }



        public bool HasMwSt { get; set; }







        public List<KursStartTerminViewModel> Terminliste { get; set; }

    }

    public class KursStartTerminViewModel

    {

        public int? Anmeldung_SemID { get; set; }

        public DateTime Beginn { get; set; }



        public string? DatumText { get; set; }

    }

}
