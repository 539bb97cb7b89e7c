/*
 * Holds a flat row with Studid, Kurskey, the Offpost amount, name and address fields, a second set
 * of Adr name fields, five nullable dates, status and institute values. It has no mapping
 * attributes or navigation properties.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class Mahnungsassistent2011
    {
        public int Studid { get; set; }
        public string Kurskey { get; set; }
        public DateTime? ErstesSaeumnis { get; set; }
        /// <summary>
        /// Offpost is a double here but a decimal in MahnungAssistent2008, so these values are
        /// binary floating point and sums may differ in the last digits.
        /// </summary>
        public double? Offpost { get; set; }
        public string Anrede { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public string Firma1 { get; set; }
        public string Firma2 { get; set; }
        public string Strasse { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string Land { get; set; }
        public DateTime? Zedatum { get; set; }
        public DateTime? Madatum { get; set; }
        public DateTime? Lmdatum { get; set; }
        public DateTime? Radatum { get; set; }
        public int? Institut { get; set; }
        public int? Adresse { get; set; }
        public int? Pid { get; set; }
        public DateTime? Vstoppdatum { get; set; }
        public bool? Mahnsonderfall { get; set; }
        public string StatusId { get; set; }
        public int? Rolle { get; set; }
        public string AdrAnrede { get; set; }
        public string AdrVorname { get; set; }
        public string AdrNachname { get; set; }
    }
}
