/*
 * Carries the data of a direct registration form: friend and discount choices, consent flags,
 * course key and variant, payment details and a nested address and student record.
 * StudentViewModel and AdresseViewModel each hold a PersonViewModel, which in turn holds lists of
 * contact data and addresses. None of these classes initialise their nested objects or lists, so
 * each one is null until a caller assigns it.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;






namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung

{
    public class DirektAnmeldungViewModel

    {

       



        public string FreundVorname { get; set; }



        public string FreundNachname { get; set; }



        public bool Bildungspraemie { get; set; }



        public int? PartnerRabatt { get; set; }



        public int? Registierungsart { get; set; }



        



        /// <summary>
        /// Street and house number appear both here and on Adresse. Nothing in these classes copies
        /// one pair to the other, so a reader sees only what was written to that pair.
        /// </summary>
        public string Strasse { get; set; }



        public string Hausnummer { get; set; }



        /// <summary>
        /// This second street and house number pair sits next to VPUngleichTN. The class enforces
        /// no link between the flag and whether these fields are filled.
        /// </summary>
        public string VPStrasse { get; set; }



        public string VPHausnummer { get; set; }



        public bool VPUngleichTN { get; set; }



        /// <summary>
        /// Agb, Widerruf and Datenschutz default to false and carry no validation attributes, so
        /// nothing in this class requires them to be true.
        /// </summary>
        public bool Agb { get; set; }



        public bool Widerruf { get; set; }



        public bool Datenschutz { get; set; }



        public string STUDGANGKEY { get; set; }

        public int? StudiengangVariante { get; set; }



        public DateTime? Anm_Datum { get; set; }




        public bool Lerngruppe { get; set; }




        public bool Student { get; set; }




        public bool Online_K { get; set; }



        public bool Online { get; set; }



        public bool SozRabatt { get; set; }



        public bool FreundRabatt { get; set; }



        public int? Kurs2Rabatt { get; set; }


        public bool RabattCodeSelected { get; set; }



        public bool ErwRaten { get; set; }


        public string IBAN { get; set; }




        public string Kontoinhaber { get; set; }


        public int? ZahlformID { get; set; }


        public string Bemerkung { get; set; }


        public int? Gebuehr_Option { get; set; }

        public AdresseViewModel Adresse { get; set; }

        public StudentViewModel Student_1 { get; set; }
    }

    public class AdresseViewModel
    {


        public string Strasse { get; set; }



        public string? PLZ { get; set; }



        public string Ort { get; set; }



        public string Land { get; set; }



        public int Rolle { get; set; }



        public string Firma1 { get; set; }



        public string Firma2 { get; set; }

        /// <summary>
        /// AdresseViewModel.Person and PersonViewModel.Adresse refer to each other's types, so
        /// filling both can form a reference cycle.
        /// </summary>
        public PersonViewModel Person { get; set; }


        public string Hausnummer { get; set; }

    }

    public class KontaktdatenViewModel
    {


        public string EmailPriv { get; set; }




        public string TelTag { get; set; }




        public string TelAbend { get; set; }

    }

    public class PersonViewModel
    {

        public string Vorname { get; set; }




        public string Nachname { get; set; }



        public int? Anrede { get; set; }

        public List<KontaktdatenViewModel> Kontaktdaten { get; set; }


        public int? Titel { get; set; }




        public DateTime? GebDat { get; set; }



        public string Staatsangehoerigkeit { get; set; }



        public string StaatsangehoerigkeitZwei { get; set; }


        public int? Zulassungsweg { get; set; }

        public List<AdresseViewModel> Adresse { get; set; }
    }

    public class StudentViewModel
    {



        public int STUDID { get; set; }



        public string Qualifikation { get; set; }


        public string TempQualifikation { get; set; }


        public int? IntWerbe1 { get; set; }



        public int? IntWerbe2 { get; set; }

        public PersonViewModel Person { get; set; }

    }
}
