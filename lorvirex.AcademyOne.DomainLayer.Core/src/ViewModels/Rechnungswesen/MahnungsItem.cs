/*
 * Holds one dunning record for a student and course: contact and address data, several nullable
 * dates, an open amount (offpost), the first-default date, and that person's payments.
 * Teilzahlungen is a flattened view over Zahlungen and needs Zahlungen to be assigned first,
 * because both its getter and its setter walk that list and throw on null.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Rechnungswesen
{
    public class MahnungsItem
    {
        public int STUDID { get; set; }
        public string KURSKEY { get; set; }
        public int? Adresse { get; set; }
        public int? LCID { get; set; }
        public string Anrede { get; set; }
        public string Nachname { get; set; }
        public string Vorname { get; set; }
        public string Firma1 { get; set; }
        public string Firma2 { get; set; }
        public string Strasse { get; set; }
        public string Ort { get; set; }
        public string Land { get; set; }
        public string Plz { get; set; }
        public DateTime? ZEDatum { get; set; }
        public DateTime? MADatum { get; set; }
        public DateTime? LMDatum { get; set; }
        public DateTime? RADatum { get; set; }
        public DateTime? Vstoppdatum { get; set; }
        public string Studgangbez { get; set; }
        public string STUDGANGKEY { get; set; }
        public string Bereich { get; set; }
        public string StatusID { get; set; }
        public string EMail { get; set; }
        public int? Rolle { get; set; }
        public int? PID { get; set; }
        public bool? Mahnsonderfall { get; set; }

        public decimal offpost { get; set; }
        public DateTime? erstesSaeumnis { get; set; }

        public List<Zahlung> Zahlungen { get; set; }

        /// <summary>
        /// The getter builds a lazy sequence of every TeilZahlungens entry across all Zahlungen.
        /// The setter does not replace anything; it appends each given item to every Zahlung whose
        /// ZahlungID equals the item's ZahlungsID. Items with no matching Zahlung are dropped, and
        /// assigning the same items twice adds them twice. The given sequence is enumerated once
        /// per Zahlung.
        /// </summary>
        public IEnumerable<TeilZahlungen> Teilzahlungen
        {
            get { return Zahlungen.SelectMany(tz => tz.TeilZahlungens); }
            set
            {
                foreach (var z in Zahlungen)
                {
                    foreach (var tz in value.Where(s => s.ZahlungsID == z.ZahlungID))
                    {
                        z.TeilZahlungens.Add(tz);
                    }
                }
            }
        }
    }
}
