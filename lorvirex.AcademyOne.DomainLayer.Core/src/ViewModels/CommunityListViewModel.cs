/*
 * Holds one community member's profile for a list view: name, contact and address data, three
 * Publish flags beside the phone, e-mail and address fields, study data, a distance value and
 * optional coordinates.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class CommunityListViewModel
    {
        public bool? Alumni { get; set; }
        public string Anrede { get; set; }
        public DateTime? Vertragbeginn { get; set; }
        public int? Bereichid { get; set; }
        public string Bild { get; set; }
        public string Email { get; set; }
        public float Entfernung { get; set; }
        public string KURSKEY { get; set; }
        public string Land { get; set; }
        /// <summary>
        /// Built anew on each read from the two decimal coordinates, latitude first. If either one
        /// is null, the result is null rather than an empty array. Example: Latitude 48.1 and
        /// Longitude 11.6 give [48.1, 11.6] as doubles.
        /// </summary>
        public double[] LatLng {
            get {
                if (!this.Latitude.HasValue || !this.Longitude.HasValue) {
                    return null;
                }
                return new double[] {
                    (double)this.Latitude.Value, (double)this.Longitude.Value
                };
            }
        }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public string Nachname { get; set; }
        public string Ort { get; set; }
        public string Plz { get; set; }
        public string Profilbeschreibung { get; set; }
        public bool PublishAdresse { get; set; }
        public bool PublishEmail { get; set; }
        public bool PublishTelefon { get; set; }
        public string Strasse { get; set; }
        public string STUDGANGKEY { get; set; }
        public int STUDID { get; set; }
        public string Studiengang { get; set; }
        public string Telefon { get; set; }
        public string Vorname { get; set; }
    }
}
